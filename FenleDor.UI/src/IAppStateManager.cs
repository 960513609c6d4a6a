using System.Threading.Tasks;

namespace FenleDor.UI
{
    public interface IAppStateManager
    {
        /// <summary>
        /// The app state, with the stored user loaded on first use.
        /// </summary>
        Task<IAppState> GetStateAsync();
    }
}
