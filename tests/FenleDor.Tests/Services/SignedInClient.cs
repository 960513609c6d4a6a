/*
 * Builds one signed-in device for the sync tests: a fresh TempStorage, an HTTP client over it, and
 * a SyncService that reads and writes its DataStore. It then signs in synchronously and fails the
 * test if the API refuses.
 */
using System;
using FenleDor.Authorization;
using FenleDor.Data;
using FenleDor.Data.Store;
using FenleDor.Net;
using FenleDor.Sync;
using FenleDor.Tests.TestSupport;
using Xunit;

namespace FenleDor.Tests.Services
{
    /// <summary>
    /// One device: its own files, settings and SQLite database, signed in to the API stand-in.
    /// </summary>
    public sealed class SignedInClient : IDisposable
    {
        public SignedInClient(string email, string password)
        {
            Storage = new TempStorage();
            Api = new HttpApiClient(new DefaultHttpClientFactory(), Storage);
            Sync = new SyncService(Api, Storage.DataStore, Storage.DataStore, new UserStore(Storage), Storage, null);

            // Blocks on Result because a constructor cannot await, so a refused sign-in fails here
            // rather than at the first sync.
            Assert.True(new AuthorizationService(Api, Storage).AuthorizeCredentials(email, password).Result.IsAuthorized);
        }

        public TempStorage Storage { get; }
        public HttpApiClient Api { get; }
        public DataStore DataStore => Storage.DataStore;
        public SyncService Sync { get; }

        public void Dispose()
        {
            // Only the storage is disposed; its Dispose waits for background work and then deletes
            // the folder.
            Storage.Dispose();
        }
    }
}
