/*
 * Runs the one-step account setup behind the welcome screen's get-started command and reacts to
 * how it ends. While the user service sets up the account, IsSaving stays raised for the view. On
 * success the view model asks navigation to finish the welcome wizard. On failure it either
 * signals an authorization change, shows the offline dialog, or reports the error and shows a
 * generic dialog.
 */
#region Using Directives

using System;
using System.Windows.Input;
using FenleDor.Extensions;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.Presentation;
using FenleDor.Authorization;
using FenleDor.Data.Services;
using FenleDor.Diagnostics;
using FenleDor.Net;
using FenleDor.UI.Helpers;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using MvvmCross;

#endregion

namespace FenleDor.UI.ViewModels.Schools
{
    public class SchoolWelcomeViewModel : BaseViewModel
    {
        private readonly IUserService _userService;

        /// <summary>
        /// Passed by ref to Command.Create in the getter so the helper can store the command it
        /// builds in this field.
        /// </summary>
        private MvxCommand _getStartedCommand;

        #region GetStartedCommand

        public ICommand GetStartedCommand
        {
            get { return Command.Create(ref _getStartedCommand, GetStartedAsync); }
        }

        #endregion

        #region IsSaving

        private bool _isSaving;

        public bool IsSaving
        {
            get { return _isSaving; }
            private set
            {
                if (_isSaving == value) return;

                _isSaving = value;
                this.RaisePropertyChanged(() => IsSaving);
            }
        }

        #endregion

        public SchoolWelcomeViewModel(IUserService userService)
        {
            _userService = userService;
        }

        private async void GetStartedAsync()
        {
            try
            {
                IsSaving = true;

                await _userService.SetupUser();
                IsSaving = false;
            }
            catch (Exception e)
            {
                IsSaving = false;

                // An unauthorized response hands off to the authorization presentation hint and
                // returns without showing any dialog.
                if (e is HttpApiUnauthorizedException)
                {
                    await NavigationService.ChangePresentation(
                        new AuthorizationChangedPresentationHint(AuthStatusChangeCause.Deserialize)
                    );

                    return;
                }

                // Transient network errors are never bug-reported. When offline they get their own
                // dialog; when online they fall through to the generic dialog below.
                if (e.IsTransientWebOrNaughtyHotspotException())
                {
                    if (!IsOnline)
                    {
                        DialogService.ShowDismissible(
                            "Looks like you're offline",
                            "Sorry, you must be online to setup your account. Please check your internet connection and try again."
                        );
                        return;
                    }

                }
                else
                {
                    // Any other error is sent to the bug reporter, tagged with this screen, before
                    // the generic dialog is shown.
                    Mvx.IoCProvider.Resolve<IBugReporter>().Send(e, true, new[] { "SchoolWelcome" });
                }

                var apiException = e as HttpApiException;

                // The body text is the API's error message when the exception is an
                // HttpApiException carrying one, and an empty string otherwise.
                DialogService.ShowDismissible("Sorry, we couldn't complete that request", apiException?.ErrorMessage?.Message ?? String.Empty);

                return;
            }

            // Reached only when setup completed, because every path through the catch block
            // returns.
            await NavigationService.ChangePresentation(
                new WelcomeWizardCompletedPresentationHint()
            );
        }
    }
}
