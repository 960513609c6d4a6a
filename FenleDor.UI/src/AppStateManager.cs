/*
 * Hands out the shared app state, loading the current user from the user store into it on the
 * first call only; later calls return the same state at once without reading the store again.
 */
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using FenleDor.Data;

namespace FenleDor.UI
{
    public class AppStateManager : IAppStateManager
    {
        private readonly IAppState _appState;
        private readonly IUserStore _userStore;
        private bool _loaded;

        public AppStateManager(IAppState appState, IUserStore userStore)
        {
            _appState = appState;
            _userStore = userStore;
        }

        public Task<IAppState> GetStateAsync()
        {
            if (!_loaded)
            {
                _appState.SetUser(_userStore.GetCurrentUser());
                _loaded = true;
            }

            return Task.FromResult(_appState);
        }
    }
}
