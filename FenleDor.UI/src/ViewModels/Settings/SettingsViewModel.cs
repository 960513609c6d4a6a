/*
 * Backs the root settings screen. It offers a list of settings entries that open their own
 * screens, commands that open feedback, legal and social pages, sign-out and a forced sync. The
 * constructor seeds the list with the general and reminder entries. StartAsync reads the app
 * version and then, depending on feature access and a legacy check, inserts a dashboard entry in
 * second place and appends a timetable entry. The force sync command is enabled only while sync is
 * idle, and its enabled state is re-evaluated on every sync status change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross;
using FenleDor.Authorization;
using FenleDor.Configuration;
using FenleDor.Data.Services;
using FenleDor.Diagnostics;
using FenleDor.Globalization;
using FenleDor.Messaging;
using FenleDor.Sync;
using FenleDor.Utility;
using FenleDor.Versioning;
using MvvmCross.Commands;
using FenleDor.UI.Helpers;
using FenleDor.UI.Tasks;
using FenleDor.UI.Views;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.Presentation;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenleDor.UI.ViewModels.Settings
{
    public class SettingsViewModel : BaseViewModel
    {
        private readonly IUserService _userService;
        private readonly IFeatureService _featureService;
        private readonly ITaskProvider _taskProvider;
        private readonly ISyncService _syncService;

        #region Properties

        private bool _isSigningOut;
        /// <summary>
        /// True while a sign-out attempt runs, including while the confirmation dialog is open. It
        /// is cleared on every path by the finally block.
        /// </summary>
        public bool IsSigningOut
        {
            get => _isSigningOut;
            private set
            {
                if (_isSigningOut == value) return;

                _isSigningOut = value;
                RaisePropertyChanged(() => IsSigningOut);
            }
        }

        #endregion

        #region Commands

        #region SignOut

        private MvxAsyncCommand<bool?> _signOutCommand;
        /// <summary>
        /// The command is created on first access and reused after that; its parameter becomes the
        /// force flag.
        /// </summary>
        public ICommand SignOutCommand
        {
            get
            {
                return _signOutCommand
                    ?? (_signOutCommand = new MvxAsyncCommand<bool?>(SignOut));
            }
        }

        /// <summary>
        /// A null force is treated as false. A SignOutException leads to a dialog, and if the user
        /// confirms, the method calls itself with force set to true. Any other exception still
        /// clears the flag and then propagates.
        /// </summary>
        private async Task SignOut(bool? force = false)
        {
            try
            {
                IsSigningOut = true;

                await _userService.SignOutAsync(force.GetValueOrDefault());
            }
            catch (SignOutException)
            {
                var dialogResult = await this.DialogService.ShowCustomAsync(
                    "Cannot verify your data is synced.",
                    "Your data may not be up to date and there is no guarantee that unsynced items will be present upon sign in. Would you like to continue to sign out?",
                    "Sign Out",
                    "Cancel"
                );

                if (dialogResult.ChosePositiveAction)
                {
                    // If the forced attempt also throws SignOutException, the dialog appears
                    // again. It keeps appearing until the user cancels or the sign-out succeeds.
                    await this.SignOut(force: true);
                }

                // Returning here skips the presentation change in this call. When the user
                // confirmed, the nested forced call has already made that change if it succeeded.
                return;
            }
            finally
            {
                IsSigningOut = false;
            }

            // This is reached only when SignOutAsync returned without throwing.
            await this.NavigationService.ChangePresentation(new AuthorizationChangedPresentationHint(
                AuthStatusChangeCause.SignOut
            ));
        }

        #endregion

        #region ShowFeedbackAndSupport

        private MvxCommand _showFeedbackAndSupportCommand;
        public ICommand ShowFeedbackAndSupportCommand
        {
            get
            {
                return Command.Create(ref _showFeedbackAndSupportCommand,
                    () => ShowUrl(CalvezaConfig.Current.FeedbackUri));
            }
        }

        #endregion

        #region ShowPrivacyPolicy

        private MvxCommand _showPrivacyPolicyCommand;
        public ICommand ShowPrivacyPolicyCommand
        {
            get
            {
                return Command.Create(ref _showPrivacyPolicyCommand, () => ShowUrl("https://www.planner-app.example/privacy-policy"));
            }
        }

        #endregion

        #region ShowTermsOfUse

        private MvxCommand _showTermsOfUseCommand;
        public ICommand ShowTermsOfUseCommand
        {
            get
            {
                return Command.Create(ref _showTermsOfUseCommand, () => ShowUrl("https://www.planner-app.example/terms-of-service"));
            }
        }

        #endregion

        #region Facebook

        private MvxCommand _facebookCommand;
        public ICommand FacebookCommand
        {
            get
            {
                return Command.Create(ref _facebookCommand, _taskProvider.ShowFacebookPage);
            }
        }

        #endregion

        #region Twitter

        private MvxCommand _twitterCommand;
        public ICommand TwitterCommand
        {
            get
            {
                return Command.Create(ref _twitterCommand, () =>
                {
                    ShowNativeUrl(CalvezaConfig.Current.TwitterProfileDeeplink, CalvezaConfig.Current.TwitterProfileUri);
                }
                );
            }
        }

        #endregion

        /// <summary>
        /// new Uri throws for a null or relative string, so every URL passed here must be absolute.
        /// </summary>
        private void ShowUrl(string url)
        {
            _taskProvider.ShowWebUri(new Uri(url));
        }

        /// <summary>
        /// The native deep link is tried first, and the web URL is opened only when
        /// TryShowNativeUri returns false.
        /// </summary>
        private void ShowNativeUrl(string nativeUri, string fallbackUrl)
        {
            if (!_taskProvider.TryShowNativeUri(new Uri(nativeUri)))
            {
                _taskProvider.ShowWebUri(new Uri(fallbackUrl));
            }
        }

        private string _appVersion;
        public string AppVersion
        {
            get => _appVersion;
            private set
            {
                if (string.Equals(this._appVersion, value, StringComparison.Ordinal)) return;

                _appVersion = value;
                RaisePropertyChanged(() => AppVersion);
            }
        }

        private bool _canCustomizeDashboard;
        public bool CanCustomizeDashboard
        {
            get => _canCustomizeDashboard;
            private set
            {
                if (this._canCustomizeDashboard == value) return;

                _canCustomizeDashboard = value;
                RaisePropertyChanged(() => CanCustomizeDashboard);
            }
        }

        private bool _needsTimetableSettings;
        public bool NeedsTimetableSettings
        {
            get => _needsTimetableSettings;
            private set
            {
                if (this._needsTimetableSettings == value) return;

                _needsTimetableSettings = value;
                RaisePropertyChanged(() => NeedsTimetableSettings);
            }
        }

        #region SettingsItem

        /// <summary>
        /// One entry in the settings list, pairing a display name with a command that navigates to
        /// the entry's view model type.
        /// </summary>
        public class SettingsItem
        {
            public ICommand Command { get; }

            public string Name { get; }

            /// <summary>
            /// The default name is the view model's friendly name with every " Settings" removed;
            /// for example, "General Settings" becomes "General".
            /// </summary>
            public SettingsItem(Type viewModelType)
                : this(viewModelType, ViewModelHelpers.GetFriendlyName(viewModelType).Replace(" Settings", string.Empty))
            {
            }

            public SettingsItem(Type viewModelType, string name)
            {
                Check.NotNull(viewModelType, nameof(viewModelType));
                Check.NotNullOrEmpty(ref name, nameof(name));

                this.Name = name;
                // The navigation service is resolved each time the command runs, not when the item
                // is built.
                this.Command = new MvxAsyncCommand(() => Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(viewModelType));
            }

            public static SettingsItem For<TViewModel>()
                where TViewModel : IMvxViewModel
            {
                return new SettingsItem(typeof(TViewModel));
            }

            public static SettingsItem For<TViewModel>(string name)
                where TViewModel : IMvxViewModel
            {
                return new SettingsItem(typeof(TViewModel), name);
            }
        }

        /// <summary>
        /// Order matters here: the constructor seeds General at index 0 and Reminders at index 1,
        /// and StartAsync then inserts or appends more entries.
        /// </summary>
        public ObservableCollection<SettingsItem> Settings { get; }

        #endregion

        #region ForceSync

        private MvxCommand _forceSyncCommand;
        public ICommand ForceSyncCommand
        {
            get
            {
                // The command can run only while sync is idle. OnSyncStatusChanged refreshes this
                // check.
                return Command.Create(ref _forceSyncCommand, ForceSync,
                    () => _syncService.Status == SyncStatus.Idle);
            }
        }

        private void ForceSync()
        {
            _syncService.Reset();
            _syncService.TrySync(SyncTriggerKind.User);
        }

        #endregion

        #endregion

        public SettingsViewModel(
            IUserService userService,
            IFeatureService featureService,
            ITaskProvider taskProvider,
            ISyncService syncService
        )
        {
            _userService = userService;
            _featureService = featureService;
            _taskProvider = taskProvider;
            _syncService = syncService;

            this.Settings = new[]
            {
                SettingsItem.For<GeneralSettingsViewModel>(),
                SettingsItem.For<ReminderSettingsViewModel>("Reminders"),
            }.ToObservableCollection();
        }

        protected override async Task<bool> StartAsync()
        {
            await base.StartAsync();

            this.AppVersion = CalvezaConfig.Current.AppVersionName;

            // The feature check and the legacy check are awaited one after the other; each result
            // also drives the list changes below.
            this.CanCustomizeDashboard = await _featureService.CanUseFeatureAsync(Feature.CustomizableDashboard);
            this.NeedsTimetableSettings = await LegacyHelper.NeedsTimetableSettings();

            if (this.CanCustomizeDashboard)
            {
                // Index 1 places Dashboard between General and Reminders. With both extras
                // enabled, the order is General, Dashboard, Reminders, Timetable.
                this.Settings.Insert(1, SettingsItem.For<DashboardSettingsViewModel>());
            }

            if (this.NeedsTimetableSettings)
            {
                this.Settings.Add(SettingsItem.For<TimetableSettingsViewModel>());
            }

            return true;
        }

        protected override void OnSyncStatusChanged(SyncStatusChangedEventArgs e)
        {
            base.OnSyncStatusChanged(e);

            // If the command has never been requested, nothing is bound to it and there is nothing
            // to refresh.
            _forceSyncCommand?.RaiseCanExecuteChanged();
        }
    }
}
