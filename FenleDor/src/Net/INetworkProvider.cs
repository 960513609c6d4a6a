namespace FenleDor.Net
{
    /// <summary>
    /// The platform's view of the network. Changes are announced as
    /// ProxyEventMessage&lt;NetworkConnectivityChangedEventArgs&gt;.
    /// </summary>
    public interface INetworkProvider
    {
        bool IsOnline { get; }
    }
}
