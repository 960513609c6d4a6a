using System;

namespace FenleDor.Net
{
    public class NetworkConnectivityChangedEventArgs : EventArgs
    {
        public NetworkConnectivityChangedEventArgs(bool isOnline, bool canUseConnection)
        {
            IsOnline = isOnline;
            CanUseConnection = canUseConnection;
        }

        public bool IsOnline { get; }

        /// <summary>
        /// False when the device is online but the connection may not be used (a metered one,
        /// say).
        /// </summary>
        public bool CanUseConnection { get; }
    }
}
