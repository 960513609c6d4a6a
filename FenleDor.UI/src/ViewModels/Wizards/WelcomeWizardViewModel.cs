/*
 * Runs the first-run welcome wizard on top of WizardViewModel's step machinery. StartAsync loads
 * the current user and fills its settings with locale values from the current culture, and the
 * steps then edit Settings. A forward move from step 2 is always cancelled and replaced by
 * validation. Invalid settings fill Errors, while valid ones go to SetupUser, which calls the user
 * service and advances Step itself once the call returns. Skip runs the same setup with no
 * settings and leaves through a completion hint.
 */
using System;
using MvvmCross.ViewModels.Attributes;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using MvvmCross.Commands;
using FenleDor.Authorization;
using FenleDor.Collections;
using FenleDor.Configuration;
using FenleDor.Diagnostics;
using FenleDor.Net;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Data.Validation;
using FenleDor.Data.Services;
using FenleDor.Extensions;
using FenleDor.UI.Helpers;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.ViewModels.Filters;
using FenleDor.UI.Presentation;
using System.Collections.Generic;
using FenleDor.UI.Tasks;

namespace FenleDor.UI.ViewModels.Wizards {
    [Screen(BackStackPushMode = NavigationBackStackPushMode.ReplaceOnPush)]
    [Obsolete("Replaced with WelcomeViewModel")]
    public class WelcomeWizardViewModel : WizardViewModel {
        private readonly ITaskProvider _taskProvider;
        private readonly ICalvezaConfig _calvezaConfig;
        private readonly IUserStore _userStore;
        private readonly IUserService _userService;
        private readonly INetworkProvider _networkProvider;
        private readonly IBugReporter _bugReporter;

        /// <summary>
        /// Category for every Analytics.TrackEvent call here, so Skip, Back and Next clicks are
        /// grouped together.
        /// </summary>
        private const string AnalyticsCategory = "Welcome Wizard";

        private User _user;
        /// <summary>
        /// Same instance as User.Settings after StartAsync, so edits made in the wizard also show
        /// on User; this is what gets validated and sent in SetupUser.
        /// </summary>
        private UserSettings _settings;

        public User User {
            get { return _user; }
            set {
                if (Equals(_user, value)) {
                    return;
                }
                SetProperty(ref _user, value, "User");
            }
        }

        public UserSettings Settings {
            get { return _settings; }
            set {
                if(Equals(_settings, value)) {
                    return;
                }
                SetProperty(ref _settings, value, "Settings");
            }
        }

        /// <summary>
        /// Messages from the last failed validation of step 2, cleared at every step-change
        /// attempt, so errors stay visible only until the user moves again.
        /// </summary>
        private IDictionary<string, string> _errors = new Dictionary<string, string>();

        public IDictionary<string, string> Errors {
            get { return this._errors; }
            protected set {
                if (Equals(Errors, value)) {
                    return;
                }
                try {
                    SetProperty(ref this._errors, value, "Errors");
                } catch (InvalidCastException) {
                }
            }
        }

        #region Commands

        private MvxCommand _skipCommand;

        public ICommand SkipCommand {
            get { return Command.Create(ref this._skipCommand, this.Skip); }
        }

        private MvxCommand _addClassesCommand;

        public ICommand AddClassesCommand {
            get { return Command.Create(ref this._addClassesCommand, this.AddClasses); }
        }

        private MvxCommand _showFeedbackPortalCommand;
        public ICommand ShowFeedbackPortalCommand {
            get {
                return Command.Create(ref _showFeedbackPortalCommand, ShowFeedbackPortal);
            }
        }
        #endregion

        private void Skip() {
            Analytics.TrackEvent(AnalyticsCategory, "Click", "Skip");
            // true makes the service receive null instead of Settings, and the wizard exits with a
            // Skipped hint rather than advancing a step.
            this.SetupUser(true);
        }
        private void AddClasses() {
            // Leaves the wizard directly with AddClasses set, without calling SetupUser.
            NavigationService.ChangePresentation(new WelcomeWizardCompletedPresentationHint() { AddClasses = true });
        }

        protected override void PreviousStep() {
            Analytics.TrackEvent(AnalyticsCategory, "Click", "Back");
            base.PreviousStep();
        }

        protected override void NextStep() {
            Analytics.TrackEvent(AnalyticsCategory, "Click", "Next");
            base.NextStep();
        }

        /// <summary>
        /// Overrides the base behaviour of closing the view model, so finishing the wizard is
        /// reported as a completion hint with no flags set.
        /// </summary>
        protected override Task Done() {
            return NavigationService.ChangePresentation(new WelcomeWizardCompletedPresentationHint());
        }

        private void ShowFeedbackPortal() {
            this._taskProvider.ShowWebUri(new Uri(this._calvezaConfig.FeedbackUri));
        }

        public WelcomeWizardViewModel(ITaskProvider taskProvider, ICalvezaConfig calvezaConfig, IUserStore userStore, IUserService userService, INetworkProvider networkProvider, IBugReporter bugReporter) {
            this._taskProvider = taskProvider;
            this._calvezaConfig = calvezaConfig;
            this._userStore = userStore;
            this._networkProvider = networkProvider;
            this._bugReporter = bugReporter;
            this._userService = userService;
        }

        protected override async Task<bool> StartAsync() {
            await base.StartAsync();

            this.User = this._userStore.GetCurrentUser();

            var settings = this.User.Settings;

            // Locale fields come from the current culture before Settings is assigned, so the
            // bound view first sees them already filled.
            settings.SetLocaleSettingsFromCurrentCulture();

            this.Settings = settings;

            return true;
        }

        protected override void OnStepChanging(StepChangingEventArgs e) {
            // Assigning null raises a change for Errors, so old messages disappear before the new
            // step or the new validation result.
            this.Errors = null;

            // IsBack is just !IsForward, so a move with zero change would also skip validation.
            if (e.IsBack) {
                // We don't need to validate when going back
                return;
            }

            // ChangeStep never performs the forward move from step 2. It is cancelled here and,
            // when the settings are valid, SetupUser raises Step after the server call. For
            // example, Next on step 2 with valid settings keeps Step at 2 while busy, then sets it
            // to 3.
            if (e.CurrentStep == 2) {
                var context = new ValidationContext(this.Settings, "WelcomeWizard");

                e.Cancel = true;

                if (!context.IsValid()) {
                    this.Errors = context.Errors;
                } else {
                    this.SetupUser(false);
                }
            }
        }

        /// <summary>
        /// Runs as async void from Skip and OnStepChanging, which do not await it, so every
        /// exception has to be handled in the catch below.
        /// </summary>
        private async void SetupUser(bool skip) {
            try {
                this.IsBusy = true;

                await this._userService.SetupUser(skip ? null : this.Settings);

                this.IsBusy = false;

                if (skip) {
                    await this.NavigationService.ChangePresentation(new WelcomeWizardCompletedPresentationHint() { Skipped = true });
                } else {
                    // Assigns Step directly instead of going through ChangeStep, so no
                    // StepChanging or StepChanged events are raised for this advance.
                    this.Step++;
                }
            } catch (Exception ex) {
                this.IsBusy = false;

                // An unauthorized response triggers the auth-changed navigation, and execution
                // then continues on to the generic error dialog below.
                if (ex is HttpApiUnauthorizedException) {
                    await NavigationService.ChangePresentation(new AuthorizationChangedPresentationHint(AuthStatusChangeCause.Invalid));
                } else if (ex.IsTransientWebException()) {
                    if (!this._networkProvider.IsOnline) {
                        this.DialogService.ShowDismissible("Looks like you're offline", "Sorry, you must be online to setup your account. Please check your internet connection and try again.");
                        return;
                    }
                } else {
                    this._bugReporter.Send(ex, new List<string> { "WelcomeWizard" });
                }

                var apiException = ex as HttpApiException;

                // The body text comes from the API error only for HttpApiException, and every
                // other failure shows the title with an empty body.
                DialogService.ShowDismissible("Sorry, we couldn't complete that request", apiException != null ? apiException.ErrorMessage.Message : String.Empty);
            }
        }
    }
}
