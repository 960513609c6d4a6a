namespace FenleDor.UI.Caching
{
    /// <summary>
    /// Registered by App for the platform; no shared code calls a member of it.
    /// </summary>
    public interface IRemoteAssetCache
    {
    }
}
