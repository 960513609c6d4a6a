/*
 * Empty interface; Cache implements it and exposes a shared instance through Cache.Current.
 */
namespace FenleDor.Data.Caching
{
    public interface ICache
    {
    }
}
