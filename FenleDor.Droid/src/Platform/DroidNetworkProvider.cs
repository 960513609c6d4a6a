using System.Net.NetworkInformation;
using FenleDor.Net;

namespace FenleDor.Droid.Platform
{
    /// <summary>
    /// Whether the device has a network connection that is up.
    /// </summary>
    public class DroidNetworkProvider : INetworkProvider
    {
        public bool IsOnline => NetworkInterface.GetIsNetworkAvailable();
    }
}
