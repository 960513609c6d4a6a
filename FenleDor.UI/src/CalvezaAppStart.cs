using System;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Services;
using FenleDor.UI.ViewModels;
using FenleDor.Versioning;

namespace FenleDor.UI
{
    /// <summary>
    /// Picks the first screen: the forced update once the app version may no longer run, the
    /// data upgrade after an app update, sign-in without a user, else the user's first screen; a
    /// search from outside the app (a <see cref="SearchQueryHint"/>) shows its results in place
    /// of the dashboard.
    /// </summary>
    public class CalvezaAppStart : MvxAppStart
    {
        private readonly INavigationService _navigationService;
        private readonly IUpgradeService _upgradeService;
        private readonly IForceUpdateService _forceUpdateService;
        private readonly IUserStore _userStore;

        public CalvezaAppStart(INavigationService navigationService, IUpgradeService upgradeService, IForceUpdateService forceUpdateService, IUserStore userStore)
            : base(navigationService)
        {
            _navigationService = navigationService;
            _upgradeService = upgradeService;
            _forceUpdateService = forceUpdateService;
            _userStore = userStore;
        }

        protected override Task NavigateToFirstViewModel(object hint = null)
        {
            var firstViewType = GetFirstViewType();

            if (firstViewType == typeof(DashboardViewModel) && hint is SearchQueryHint { Mode: AppStartMode.Search } search)
            {
                return _navigationService.Navigate(typeof(SearchViewModel), search.QueryText);
            }

            return _navigationService.Navigate(firstViewType);
        }

        private Type GetFirstViewType()
        {
            if (_forceUpdateService.RemainingDaysForForceUpdate <= 0) return typeof(ForceUpdateViewModel);

            if (_upgradeService.RequiresUpgrade) return typeof(UpgradeViewModel);

            var user = _userStore.GetCurrentUser();

            return user == null ? typeof(SignInViewModel) : _navigationService.GetFirstViewAuthorized(user);
        }
    }
}
