/*
 * Edits the user's dashboard options. Start copies each value from User.Settings into bindable
 * properties, falling back to UserSettings.Default, and then begins change tracking.
 * SaveChangesAsync writes the values back only if the tracker reports changes. After writing, it
 * persists the user, publishes a settings-changed message and requests a bidirectional sync. The
 * two option dictionaries pair every timescale value with its title, and the exams-hide caption
 * follows the selected exam timescale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using MvvmCross.ViewModels;
using FenleDor.ObjectModel;
using FenleDor.Data.Settings;
using FenleDor.Data.Annotations;
using FenleDor.Data;
using FenleDor.Messaging;
using FenleDor.Extensions;
using FenleDor.Sync;
using FenleDor.UI.Core;

namespace FenleDor.UI.ViewModels.Settings
{
    public sealed class DashboardSettingsViewModel : BaseSettingsViewModel
    {
        private readonly IUserStore _userStore;
        private readonly ISyncService _syncService;
        private ChangeTracker _settingsChangeTracker;
        private IDisposable _subscription;

        #region Props

        /// <summary>
        /// Gets or sets the tasks timescale.
        /// </summary>
        public DashboardTasksTimescale TasksTimescale
        {
            get { return _tasksTimescale; }
            set
            {
                if (_tasksTimescale == value) return;

                _tasksTimescale = value;
                RaisePropertyChanged(Cn.TasksTimescale);
            }
        }

        /// <summary>
        /// Gets or sets the exams timescale.
        /// </summary>
        public DashboardExamsTimescale ExamsTimescale
        {
            get { return _examsTimescale; }
            set
            {
                if (_examsTimescale == value) return;

                _examsTimescale = value;
                // The caption is built from the selected exam timescale's title, so it is
                // refreshed together with it.
                RaisePropertyChanged(Cn.ExamsHideWhenEmptyCaption);
                RaisePropertyChanged(Cn.ExamsTimescale);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show upcoming exams on the dashboard.
        /// </summary>
        public bool ShowExams
        {
            get { return _showExams; }
            set
            {
                if (_showExams == value) return;

                _showExams = value;
                RaisePropertyChanged(Cn.ShowExams);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to hide the upcoming exams tile when there are none.
        /// </summary>
        public bool ExamsHideWhenNone
        {
            get { return _examsHideWhenNone; }
            set
            {
                if (_examsHideWhenNone == value) return;

                _examsHideWhenNone = value;
                RaisePropertyChanged(Cn.ExamsHideWhenNone);
            }
        }

        public IDictionary<DashboardTasksTimescale, string> TasksTimescaleOptions { get; }

        public IDictionary<DashboardExamsTimescale, string> ExamsTimescaleOptions { get; }

        public string ExamsHideWhenEmptyCaption
        {
            // Looks up the title of the current exam timescale; the dictionary holds every defined
            // enum value, so any defined value is found.
            get { return Catalog.GetString("Hide when no exams within {0}").WithArgs(ExamsTimescaleOptions[ExamsTimescale]); }
        }

        #endregion

        #region Construct

        public DashboardSettingsViewModel(IUserStore userStore, ISyncService syncService)
        {
            _userStore = userStore;
            _syncService = syncService;

            // Maps each enum value to its title, in the order Enum.GetValues returns them, to
            // serve as option lists.
            TasksTimescaleOptions =
                Enum.GetValues(typeof(DashboardTasksTimescale))
                    .Cast<DashboardTasksTimescale>()
                    .ToDictionary(k => k, v => v.GetTitle());

            ExamsTimescaleOptions =
                Enum.GetValues(typeof(DashboardExamsTimescale))
                    .Cast<DashboardExamsTimescale>()
                    .ToDictionary(k => k, v => v.GetTitle());

        }

        public override void Start()
        {
            base.Start();

            // Each user setting is nullable; null falls back to the default's value, and .Value
            // requires that default to be set.
            var defaultSettings = UserSettings.Default;
            var settings = User.Settings;

            TasksTimescale = settings.DashboardTasksTimescale ?? defaultSettings.DashboardTasksTimescale.Value;
            ExamsTimescale = settings.DashboardExamsTimescale ?? defaultSettings.DashboardExamsTimescale.Value;
            // Settings store "hidden" while this view exposes "show", so the flag is inverted here
            // and again when saving.
            ShowExams = !(settings.DashboardExamsHidden ?? defaultSettings.DashboardExamsHidden.Value);
            ExamsHideWhenNone = settings.DashboardExamsHiddenWhenNone ?? defaultSettings.DashboardExamsHiddenWhenNone.Value;

            // Created after the loaded values are assigned; SaveChangesAsync consults it and does
            // nothing when HasChanges is false.
            _settingsChangeTracker = this.TrackChanges();

            var listener = new MvxPropertyChangedListener(this);

            // Raises the caption change again whenever ExamsTimescale changes, in addition to the
            // setter's own notification.
            _subscription = listener.Listen(Cn.ExamsTimescale, () =>
            {
                RaisePropertyChanged(Cn.ExamsHideWhenEmptyCaption);
            });
        }

        #endregion

        protected override async Task SaveChangesAsync()
        {
            if (_settingsChangeTracker.HasChanges())
            {
                User.Settings.UpdatedAt = DateTime.UtcNow;
                User.Settings.Syncify();

                // The assignments to User.Settings are marshalled to the main thread and awaited,
                // so the persist call below runs after they are applied.
                await InvokeOnMainThreadAsync(() =>
                {
                    User.Settings.DashboardTasksTimescale = this.TasksTimescale;
                    User.Settings.DashboardExamsTimescale = this.ExamsTimescale;
                    User.Settings.DashboardExamsHidden = !this.ShowExams;
                    User.Settings.DashboardExamsHiddenWhenNone = this.ExamsHideWhenNone;
                });

                // Order is persist, then publish the message carrying the updated settings, then
                // start sync; TrySync is not awaited.
                await _userStore.PersistUserAsync(User);

                Messenger.Publish(new UserSettingsChangedEventMessage(this, User.Settings));

                _syncService.TrySync(SyncTriggerKind.Bidirectional);
            }
        }

        #region Fields

        private DashboardTasksTimescale _tasksTimescale;
        private DashboardExamsTimescale _examsTimescale;
        private bool _showExams;
        private bool _examsHideWhenNone;

        #endregion
    }
}
