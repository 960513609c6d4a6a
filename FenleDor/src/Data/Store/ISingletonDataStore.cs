using System.Threading.Tasks;

namespace FenleDor.Data.Store
{
    public interface ISingletonDataStore
    {
        /// <summary>
        /// The stored row, or null when none was set.
        /// </summary>
        Task<T> GetSingleton<T>() where T : class, ISingleton, new();

        /// <summary>
        /// Replaces the stored row.
        /// </summary>
        System.Threading.Tasks.Task SetSingleton<T>(T value) where T : class, ISingleton, new();
    }
}
