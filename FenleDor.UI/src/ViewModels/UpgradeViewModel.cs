/*
 * Runs the app's data upgrade when the screen starts, then either moves on or leaves the screen in
 * a failed state. StartAsync keeps IsUpgrading true while the upgrade runs. On success it sets the
 * current user on the app state, runs the bootstrap action if one is registered, requests a silent
 * sync and navigates away. On failure it stores the exception and sets HasFailed. From there the
 * user can continue, which forces the current version and signs out after a confirmation, email
 * the stored exception to support, or open the web app.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Exceptions;
using MvvmCross.ViewModels;
using FenleDor.Authorization;
using FenleDor.Configuration;
using FenleDor.Data;
using FenleDor.Data.Services;
using FenleDor.Diagnostics;
using FenleDor.UI.Helpers;
using FenleDor.UI.Presentation;
using FenleDor.UI.Tasks;
using FenleDor.UI.ViewModels.Base;
using FenleDor.Versioning;
using FenleDor.Sync;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;

namespace FenleDor.UI.ViewModels
{
    [Screen(BackStackPushMode = NavigationBackStackPushMode.ReplaceOnPush)]
    public class UpgradeViewModel : BaseViewModel
    {
        private readonly IUpgradeService _upgradeService;
        private readonly IUserStore _userStore;
        private readonly IUserService _userService;
        private readonly ITaskProvider _taskProvider;
        private readonly ISyncService _syncService;

        /// <summary>
        /// Set by whichever upgrade or continue step failed last, and read by EmailError. It stays
        /// null while nothing has failed.
        /// </summary>
        private Exception _exception;
        private bool _isUpgrading;
        private bool _hasFailed;

        public UpgradeViewModel(
            IUpgradeService upgradeService,
            IUserStore userStore,
            IUserService userService,
            ITaskProvider taskProvider,
            ISyncService syncService)
        {
            _upgradeService = upgradeService;
            _userStore = userStore;
            _userService = userService;
            _taskProvider = taskProvider;
            _syncService = syncService;
        }

        public Boolean IsUpgrading
        {
            get { return _isUpgrading; }
            private set
            {
                if (_isUpgrading == value) { return; }

                _isUpgrading = value;
                RaisePropertyChanged(() => IsUpgrading);
            }
        }

        public Boolean HasFailed
        {
            get { return _hasFailed; }
            private set
            {
                if (_hasFailed == value) { return; }

                _hasFailed = value;
                RaisePropertyChanged(() => HasFailed);
            }
        }

        MvxCommand _continueCommand;
        public ICommand ContinueCommand
        {
            get { return Command.Create(ref _continueCommand, this.Continue); }
        }

        MvxCommand _emailErrorCommand;
        public ICommand EmailErrorCommand
        {
            get { return Command.Create(ref _emailErrorCommand, this.EmailError); }
        }

        MvxCommand _openWebAppCommand;
        public ICommand OpenWebAppCommand
        {
            get { return Command.Create(ref _openWebAppCommand, this.OpenWebApp); }
        }

        private void Continue()
        {
            // ContinueImpl runs only if the user confirms the warning that unsynced data will be
            // lost.
            DialogService.RequestConfirmation(
                "Are you sure?",
                "Any unsynced data will be lost and you will be signed out.",
                this.ContinueImpl
            );
        }

        /// <summary>
        /// This is async void; the exception is sent to the bug reporter and kept for the error
        /// e-mail, and the error stays shown.
        /// </summary>
        private async void ContinueImpl()
        {
            try
            {
                IsUpgrading = true;

                // The steps run in order, so a failure while forcing the version skips sign-out
                // and navigation.
                await _upgradeService.ForceCurrentVersionAsync();
                await _userService.SignOutAsync(true);

                await this.NavigationService.ChangePresentation(new AuthorizationChangedPresentationHint(AuthStatusChangeCause.SignOut));
            }
            catch (Exception ex)
            {
                // The reporter is resolved from the container at the point of failure, and the
                // report is tagged "UpgradeService".
                Mvx.IoCProvider.Resolve<IBugReporter>().Send(ex, new List<String>() { "UpgradeService" });
                _exception = ex;
            }
            finally
            {
                // IsUpgrading is cleared on success and failure alike, while HasFailed is left as
                // it was.
                IsUpgrading = false;
            }
        }

        private void EmailError()
        {
            var body = new StringBuilder("Hi Support,");

            body.AppendLine();
            body.AppendLine();
            body.AppendLine("I've encountered an error whilst upgrading my data:");

            if (_exception != null)
            {
                body.AppendLine();
                body.AppendLine("-- BEGIN ERROR --");

                // The long exception text is UTF-8 encoded and then Base64 encoded, so it travels
                // as one plain-text line between the markers.
                body.AppendLine(Convert.ToBase64String(Encoding.UTF8.GetBytes(_exception.ToLongString())));

                body.AppendLine("-- END ERROR --");
            }

            // The subject line is the current app version followed by "Data Upgrade Error", and
            // the recipient is the configured support address.
            _taskProvider.ShowEmailComposer(
                String.Format("{0} Data Upgrade Error", _upgradeService.CurrentAppVersion),
                body.ToString(),
                CalvezaConfig.Current.SupportEmailAddress
            );
        }

        private void OpenWebApp()
        {
            _taskProvider.ShowWebUri(new Uri(CalvezaConfig.Current.WebAppUri));
        }

        protected override async Task<Boolean> StartAsync()
        {
            await base.StartAsync();

            // Set before the upgrade starts, and the first continuation clears it whatever the
            // outcome.
            IsUpgrading = true;

            // ContinueWith handles faulted and cancelled upgrades without throwing. The async
            // continuation is unwrapped, so the outer await finishes when it completes, and a
            // failure in it shows the error as a failed upgrade does.
            await _upgradeService.DoUpgradeAsync().ContinueWith(async task =>
            {
                IsUpgrading = false;
                // HasFailed is reset here too, so an earlier failed state does not carry into this
                // result.
                HasFailed = false;

                if (task.IsFaulted)
                {
                    // GetBaseException reaches past the AggregateException to the innermost
                    // exception, which is what EmailError later sends.
                    _exception = task.Exception?.GetBaseException();
                    HasFailed = true;
                }
                else if (!task.IsCanceled)
                {
                    // A cancelled upgrade skips this branch and leaves both flags false without
                    // navigating.
                    var currentUser = _userStore.GetCurrentUser();

                    var appState = await Mvx.IoCProvider.Resolve<IAppStateManager>().GetStateAsync();
                    appState.SetUser(currentUser);

                    // Not all apps have a bootstrapper so we have to call the
                    // action here instead
                    if (Mvx.IoCProvider.TryResolve<FenleDor.UI.Bootstrap.IBootstrapAction>(out var bootstrapAction))
                    {
                        await bootstrapAction.RunAsync();
                    }

                    // A silent sync is requested before the screen is replaced by the
                    // upgrade-complete presentation.
                    _syncService.TrySync(SyncTriggerKind.Silent);

                    await this.NavigationService.ChangePresentation(new UpgradeCompletePresentationHint());
                }
            }).Unwrap().ContinueWith(task =>
            {
                // This second continuation observes the failure itself, so awaiting the chain in
                // StartAsync does not throw.
                if (task.IsFaulted)
                {
                    _exception = task.Exception?.GetBaseException();
                    HasFailed = true;
                }
            });

            // Returns true whether the upgrade succeeded, failed or was cancelled.
            return true;
        }
    }
}
