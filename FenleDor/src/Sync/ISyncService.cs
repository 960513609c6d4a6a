using System;
using System.Threading.Tasks;

namespace FenleDor.Sync
{
    public interface ISyncService
    {
        SyncStatus Status { get; }

        event EventHandler<SyncStatusChangedEventArgs> StatusChanged;
        event EventHandler<SyncCompletedEventArgs> Completed;
        event EventHandler<SyncErrorEventArgs> Error;

        /// <summary>
        /// Starts a sync in the background; a request during a sync runs one more after it.
        /// </summary>
        void TrySync(SyncTriggerKind triggerKind = SyncTriggerKind.Data);

        /// <summary>
        /// Syncs now and throws what failed.
        /// </summary>
        Task SyncAsync(SyncTriggerKind triggerKind = SyncTriggerKind.Data);

        /// <summary>
        /// Forgets the last timestamp, so the next sync fetches everything.
        /// </summary>
        void Reset();
    }
}
