/*
 * Edits a clone of the signed-in user's settings and offers a day picker for the first day of the
 * week. StartAsync builds the day options, clones User.Settings, selects the option that matches
 * the stored day and only then starts tracking changes. On save, and only when something changed,
 * the clone is stamped, passed to Syncify and copied back into User.Settings on the main thread.
 * The user is then persisted through the user store, a change message is published and a settings
 * sync is requested.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using MvvmCross;
using FenleDor.Data;
using FenleDor.Globalization;
using FenleDor.ObjectModel;
using FenleDor.Sync;
using FenleDor.UI.ViewModels.Base;

namespace FenleDor.UI.ViewModels.Settings
{
    public sealed class GeneralSettingsViewModel: BaseSettingsViewModel
    {
        private readonly IUserStore _userStore;
        private ChangeTracker _settingsChangeTracker;

        private FenleDor.Data.Settings.UserSettings _settings;
        public FenleDor.Data.Settings.UserSettings Settings
        {
            get => _settings;
            private set
            {
                if (Equals(this._settings, value)) return;

                _settings = value;
                RaisePropertyChanged(() => Settings);
            }
        }

        private ICollection<DayMapping> _days;
        public ICollection<DayMapping> Days
        {
            get => _days;
            private set
            {
                if (Equals(this.Days, value)) return;

                _days = value;
                RaisePropertyChanged(() => Days);
            }
        }

        private DayMapping _firstDayOfWeekValue;
        /// <summary>
        /// Picking a day writes it through to Settings.FirstDayOfWeek, so the view only has to bind
        /// this property.
        /// </summary>
        public DayMapping FirstDayOfWeekValue
        {
            get => _firstDayOfWeekValue;
            set
            {
                if (Equals(this.FirstDayOfWeekValue, value)) return;
                
                _firstDayOfWeekValue = value;
                RaisePropertyChanged(() => FirstDayOfWeekValue);

                // A null selection, or a selection made before Settings is loaded, changes the
                // selection but leaves the settings untouched.
                if (this.Settings != null && value != null)
                {
                    this.Settings.FirstDayOfWeek = _firstDayOfWeekValue.DayOfWeek;
                }
            }
        }

        public GeneralSettingsViewModel(IUserStore userStore)
        {
            _userStore = userStore;
        }

        protected override Task<bool> StartAsync()
        {
            // The continuation ignores the base task's result and outcome and always yields true.
            return base.StartAsync().ContinueWith(_ =>
            {
                // Only these three days can be picked. If the stored first day is Wednesday,
                // SingleOrDefault finds no match and returns null, so the picker shows nothing and
                // the null guard keeps Wednesday in the settings.
                this.Days = new List<DayMapping>
                {
                    new DayMapping(System.DayOfWeek.Sunday, DateTimeFormat.GetDayName(System.DayOfWeek.Sunday)),
                    new DayMapping(System.DayOfWeek.Monday, DateTimeFormat.GetDayName(System.DayOfWeek.Monday)),
                    new DayMapping(System.DayOfWeek.Saturday, DateTimeFormat.GetDayName(System.DayOfWeek.Saturday))
                };
                
                this.Settings = User.Settings.Clone();

				// This runs before the tracker is created at the next step, so the write-through
				// from the setter is not recorded as a user edit.
				this.FirstDayOfWeekValue = Days.SingleOrDefault(x => x.DayOfWeek == this.Settings.FirstDayOfWeek);

                _settingsChangeTracker = this.Settings.TrackChanges();

                return true;
            });
        }

        protected override async Task SaveChangesAsync()
        {
            if (_settingsChangeTracker?.HasChanges() == true)
            {
                this.Settings.UpdatedAt = System.DateTime.UtcNow;
                this.Settings.Syncify();
                

				// The copy into User.Settings has to run on the main thread. Awaiting this task
				// holds the save until the copy is done, so PersistUserAsync stores the new
				// values.
				var tcs = new System.Threading.Tasks.TaskCompletionSource<object>();

                this.InvokeOnMainThread(() =>
                {
                    this.Settings.CopyPropertyValuesTo(User.Settings);

                    tcs.TrySetResult(null);
                });

                await tcs.Task;

                await _userStore.PersistUserAsync(User);

                Messenger.Publish(new Messaging.UserSettingsChangedEventMessage(this, this.Settings));

                Mvx.IoCProvider.Resolve<ISyncService>().TrySync(SyncTriggerKind.Settings);
            }
        }
    }
}
