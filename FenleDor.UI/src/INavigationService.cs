using System;
using MvvmCross.Navigation;
using FenleDor.Data;

namespace FenleDor.UI
{
    /// <summary>
    /// The app's navigation: MvvmCross navigation plus the back stack of screens.
    /// </summary>
    public interface INavigationService : IMvxNavigationService
    {
        NavigationBackStack BackStack { get; }

        Type GetFirstViewAuthorized(User user);
    }
}
