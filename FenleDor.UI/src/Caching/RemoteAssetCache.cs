/*
 * An empty implementation of the remote asset cache interface.
 */
namespace FenleDor.UI.Caching
{
    public class RemoteAssetCache : IRemoteAssetCache
    {
    }
}
