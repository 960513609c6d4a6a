namespace FenleDor.Data.Caching
{
    /// <summary>
    /// The cache the app registers as ICache.
    /// </summary>
    public class Cache : ICache
    {
        public static ICache Current { get; } = new Cache();
    }
}
