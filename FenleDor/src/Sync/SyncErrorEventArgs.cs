/*
 * Carries the exception that made a sync fail to Error listeners.
 */
using System;

namespace FenleDor.Sync
{
    public class SyncErrorEventArgs : EventArgs
    {
        public SyncErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
