/*
 * Shows the signed-in user's name and runs sign-out. The display name is recomputed whenever a
 * "User" property-changed notification passes through the interception hook. SignOutCommand drives
 * SignOut, which retries with force after the user accepts an unverified-sync warning. After a
 * successful sign-out it asks navigation to present the signed-out state.
 */
using System;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using FenleDor.Authorization;
using FenleDor.Data;
using FenleDor.Data.Services;
using FenleDor.UI.Core;
using FenleDor.UI.Presentation;
using FenleDor.UI.ViewModels.Base;

namespace FenleDor.UI.ViewModels.Settings
{
    public class AccountViewModel : BaseViewModel
    {
        #region Fields

        private readonly IUserService _userService;
        private string _userName;

        #endregion

        #region Properties

        public string UserName { get { return _userName; } set { if (String.Equals(_userName, value, StringComparison.Ordinal)) return; _userName = value; RaisePropertyChanged(Cn.UserName); } }

        #endregion

        #region Commands

        private MvxAsyncCommand<bool?> _signOutCommand;

        public ICommand SignOutCommand
        {
            get
            {
                return _signOutCommand ??
                       (_signOutCommand = new MvxAsyncCommand<bool?>(SignOut));
            }
        }

        #endregion

        #region Construct

        public AccountViewModel(IUserService userService)
        {
            _userService = userService;
        }

        #endregion

        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Builds the name from FirstName and LastName, using "--" for each missing part and
            // "No User" when there is no user; e.g. a user with only FirstName "Ann" shows "Ann
            // --".
            if (e.PropertyName == "User")
            {
                var user = User;
                UserName = user == null ? "No User" : (user.FirstName ?? "--") + " " + (user.LastName ?? "--");
            }

            return base.InterceptRaisePropertyChanged(e);
        }

        /// <summary>
        /// force is nullable because the command parameter may be null; only an explicit true is
        /// passed on as a forced sign-out.
        /// </summary>
        private async Task SignOut(bool? force = false)
        {
            try
            {
                IsBusy = true;
                await _userService.SignOutAsync(force == true);
            }
            catch (SignOutException)
            {
                var shouldContinue = (await DialogService.ShowCustomAsync("Cannot verify your data is synced.", "Your data may not be up to date and there is no guarantee that unsynced items will be present upon sign in. Would you like to continue to sign out?", "Sign Out", "Cancel")).ChosePositiveAction;

                if (shouldContinue)
                {
                    // The forced call runs its own busy handling and, on success, the navigation
                    // below.
                    await SignOut(true);
                }

                // Returning here means a cancelled dialog skips navigation, and an accepted one
                // does not navigate a second time after the forced call.
                return;
            }
            finally
            {
                IsBusy = false;
            }

            await this.NavigationService.ChangePresentation(new AuthorizationChangedPresentationHint(AuthStatusChangeCause.SignOut));
        }
    }
}
