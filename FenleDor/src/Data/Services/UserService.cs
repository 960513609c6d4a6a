/*
 * Handles account setup and sign-out against the HTTP API. SetupUser posts the settings and
 * persists the user the server returns, then makes that user current. Unless forced, SignOutAsync
 * first syncs and tells the server. It then closes push notifications and clears reminders when
 * those services are registered, drops the access token and resets sync. Last, it erases the
 * cached user, every table and the stored files.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using FenleDor.Authorization;
using FenleDor.Data.Settings;
using FenleDor.Data.Store;
using FenleDor.Net;
using FenleDor.Reminders;
using FenleDor.Services;
using FenleDor.Sync;
using Newtonsoft.Json;

namespace FenleDor.Data.Services
{
    public class UserService : IUserService
    {
        private readonly IHttpApiClient _httpApiClient;
        private readonly IUserStore _userStore;
        private readonly IStorageProvider _storageProvider;
        private readonly IDataStore _dataStore;
        private readonly ISyncService _syncService;

        public UserService(IHttpApiClient httpApiClient, IUserStore userStore, IStorageProvider storageProvider, IDataStore dataStore, ISyncService syncService)
        {
            _httpApiClient = httpApiClient;
            _userStore = userStore;
            _storageProvider = storageProvider;
            _dataStore = dataStore;
            _syncService = syncService;
        }

        public async System.Threading.Tasks.Task SetupUser(UserSettings settings = null)
        {
            // The settings go inside an object under a settings key and are serialized with the
            // client's shared serializer settings, so the server reads them by that name.
            var json = JsonConvert.SerializeObject(new { settings }, HttpApiClient.SerializerSettings);
            var user = await _httpApiClient.PostJsonAsync<User>("user/setup", json).ConfigureAwait(false);

            await _userStore.PersistUserAsync(user).ConfigureAwait(false);
            User.Current = user;
        }

        public async System.Threading.Tasks.Task SignOutAsync(bool force)
        {
            // Forcing skips both the sync and the server sign-out, so changes not yet synced are
            // lost. Without force, any failure in either call is rethrown as SignOutException
            // before anything local is touched.
            if (!force)
            {
                try
                {
                    await _syncService.SyncAsync(SyncTriggerKind.User).ConfigureAwait(false);
                    await _httpApiClient.PostJsonAsync("auth/sign-out", null).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    throw new SignOutException("Your changes could not be synced before signing out.", e);
                }
            }

            // TryResolve lets sign-out carry on when no push notification or reminder service is
            // registered.
            if (Mvx.IoCProvider.TryResolve<IPushNotificationService>(out var pushNotificationService))
            {
                await pushNotificationService.CloseNotificationChannelAsync().ConfigureAwait(false);
            }

            if (Mvx.IoCProvider.TryResolve<IReminderScheduler>(out var reminderScheduler))
            {
                reminderScheduler.ClearReminders();
            }

            // Local teardown comes after every remote step, so an unforced sign-out that fails
            // above leaves the token, user and data in place.
            _storageProvider.RemoveSetting(HttpApiClient.AccessTokenSettingKey);
            _syncService.Reset();

            // Forgetting the cached user first, then removing its file, leaves no user to read.
            await _userStore.PersistUserAsync(null).ConfigureAwait(false);
            User.Current = null;
            await _dataStore.TruncateAllAsync().ConfigureAwait(false);
            await _storageProvider.RemoveFilesAsync().ConfigureAwait(false);
        }
    }
}
