using System;

namespace FenleDor.Sync
{
    /// <summary>
    /// Both values are set once by the constructor and never change afterwards.
    /// </summary>
    public class SyncStatusChangedEventArgs : EventArgs
    {
        public SyncStatusChangedEventArgs(SyncStatus newStatus, SyncTriggerKind triggerKind)
        {
            NewStatus = newStatus;
            TriggerKind = triggerKind;
        }

        public SyncStatus NewStatus { get; }

        public SyncTriggerKind TriggerKind { get; }
    }
}
