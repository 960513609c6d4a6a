/*
 * Drives a first-run welcome screen. On start it loads the current user's settings, fills their
 * locale fields from the current culture, and exposes them for editing. The Done command validates
 * and saves them through the user service. Only validation errors on the default duration and
 * default start time block saving. A failed save is routed by exception kind to re-authorization,
 * an offline message, or a generic error dialog, and a successful save asks the user what to do
 * next before signalling completion through a presentation hint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using FenleDor.Authorization;
using FenleDor.Data;
using FenleDor.Data.Services;
using FenleDor.Data.Settings;
using FenleDor.Data.Utility;
using FenleDor.Data.Validation;
using FenleDor.Diagnostics;
using FenleDor.Extensions;
using FenleDor.Net;
using FenleDor.Reminders.Renderers;
using FenleDor.Threading;
using FenleDor.UI.Data;
using FenleDor.UI.Presentation;
using FenleDor.UI.Services;
using FenleDor.UI.Utils;
using FenleDor.UI.ViewModels.Base;

namespace FenleDor.UI.ViewModels
{
    public class WelcomeViewModel : BaseViewModel
    {
        readonly IUserService _userService;
        readonly IUserStore _userStore;
        public WelcomeViewModel(IUserService userService, IUserStore userStore)
        {
            _userService = userService;
            _userStore = userStore;
        }

        UserSettings _settings;
        public UserSettings Settings
        {
            get { return _settings; }
            private set
            {
                // Skips the change notification when the same settings object is assigned again.
                if (Equals(_settings, value)) return;
                _settings = value;
                RaisePropertyChanged(() => Settings);
            }
        }

        bool _isSaving;
        public bool IsSaving
        {
            get { return _isSaving; }
            private set
            {
                if (_isSaving == value) return;
                _isSaving = value;
                RaisePropertyChanged(() => IsSaving);
            }
        }
        protected override async Task<bool> StartAsync()
        {
            await base.StartAsync();

            // The view binds to this settings object directly, so edits made on screen are applied
            // to it and later passed as-is to SetupUser.
            var settings = _userStore.GetCurrentUser().Settings;

            settings.SetLocaleSettingsFromCurrentCulture();

            this.Settings = settings;

            return true;
        }

        MvxAsyncCommand _doneCommand;
        public ICommand DoneCommand
        {
            // Created lazily on first access and then reused, so every binding gets the same
            // command instance.
            get { return _doneCommand ?? (_doneCommand = new MvxAsyncCommand(this.Done)); }
        }
        async Task Done()
        {
            var validationContext = new ValidationContext(this.Settings);

            if (!validationContext.IsValid())
            {
                // Other validation errors are ignored here, so settings that fail only on other
                // fields are still saved.
                var errors = validationContext.Errors
                    .Where(x => x.Key.In(nameof(UserSettings.DefaultDuration), nameof(UserSettings.DefaultStartTime)))
                    .ToList();

                if (errors.Any())
                {
                    DialogService.ShowDismissible(
                        "Something you've entered is not quite right",
                        string.Join(Environment.NewLine, errors.Select(x => $"- {x.Value}"))
                    );

                    return;
                }
            }

            try
            {
                // IsSaving is reset on both the success and the exception path, so the saving
                // indicator cannot stay on after either.
                this.IsSaving = true;

                await _userService.SetupUser(this.Settings);

                this.IsSaving = false;
            }
            catch (Exception e)
            {
                this.IsSaving = false;

                // An unauthorized response shows no dialog; it changes the presentation to the
                // unauthorized state and stops.
                if (e is HttpApiUnauthorizedException)
                {
                    await Mvx.IoCProvider.Resolve<IMvxNavigationService>().ChangePresentation(new AuthorizationChangedPresentationHint(AuthStatusChangeCause.BecameUnauthorized));
                    return;
                }
                else if (e.IsTransientWebOrNaughtyHotspotException())
                {
                    // When a transient error happens while the device reports being online, no
                    // offline message is shown and no bug report is sent; control falls through to
                    // the generic dialog below.
                    if (!Mvx.IoCProvider.Resolve<INetworkProvider>().IsOnline)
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
                    // Only errors that are neither unauthorized nor transient are sent to the bug
                    // reporter, tagged "WelcomeWizard", before the generic dialog.
                    Mvx.IoCProvider.Resolve<IBugReporter>().Send(e, new List<string> { "WelcomeWizard" });
                }

                // Only HttpApiException carries a server message; for any other exception the
                // dialog body is an empty string.
                var apiException = e as HttpApiException;
                DialogService.ShowDismissible(
                    "Sorry, we couldn't complete that request",
                    apiException != null ? apiException.ErrorMessage.Message : string.Empty
                );

                return;
            }

            // Reached only after a successful save; the button chosen here is passed on in the
            // completion hint.
            var result = await DialogService.ShowCustomAsync(
                null,
                Catalog.GetString("Great, what would you like to do next?"),
                "Add Schedule",
                "View Dashboard"
            );
            
            await Mvx.IoCProvider.Resolve<IMvxNavigationService>().ChangePresentation(new WelcomeWizardCompletedPresentationHint
            {
                AddClasses = result.ChosePositiveAction
            });
        }
    }
}
