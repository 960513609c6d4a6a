/*
 * Edits a cloned copy of the stored timetable settings and writes it back when the settings screen
 * saves. Start loads the settings, sizes the week and day pick lists from them and fills in the
 * current rotation week and day. Only then does it begin change tracking and a weak
 * property-changed subscription. The subscription handler keeps the pick lists, their labels and
 * the set timestamp in step as Settings changes. The wrapper properties convert between list items
 * or day flags and the settings' own values. SaveChangesAsync persists, announces and syncs the
 * copy only when the tracker reports changes and the user has no school or is a teacher.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.WeakSubscription;
using FenleDor.Authentication;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Data.Services;
using FenleDor.Data.Store;
using FenleDor.Globalization;
using FenleDor.Messaging;
using FenleDor.Extensions;
using FenleDor.ObjectModel;
using FenleDor.Reflection;
using FenleDor.Sync;
using FenleDor.UI.Annotations;
using FenleDor.UI.Helpers;
using FenleDor.UI.ObjectModel;
using FenleDor.UI.Tasks;

#endregion

namespace FenleDor.UI.ViewModels.Settings
{
    public sealed class TimetableSettingsViewModel : BaseSettingsViewModel
    {
        /// <summary>
        /// These are the week counts offered to the view. The rotation week list itself is sized
        /// separately, from the settings' WeekCount.
        /// </summary>
        private readonly int[] _rotationWeekCountOptions = new[] { 2, 3, 4 };

        /// <summary>
        /// Rotation weeks keyed from 1 upward with a number or letter label. The collection is
        /// resized in place and never replaced, so bindings keep the same instance.
        /// </summary>
        private readonly ObservableCollection<KVP<int, string>> _rotationWeeks = new
            ObservableCollection<KVP<int, string>>();

        private readonly int[] _dayCountOptions = new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10 };

        private readonly ObservableCollection<KVP<int, string>> _rotationDays = new
            ObservableCollection<KVP<int, string>>();

        private ChangeTracker _settingsChangeTracker;

        private TimetableSettings _settings;

        /// <summary>
        /// Holds the token returned by WeakSubscribe so the subscription stays alive as long as
        /// this view model does.
        /// </summary>
        [UsedImplicitly]
        private IDisposable _subscription;

        /// <summary>
        /// Each tuple holds a day's flag bit (1 &lt;&lt; DayOfWeek), its short name and its
        /// position in display order.
        /// </summary>
        private ICollection<Tuple<int, string, int>> _days;

        private ICommand _upgradeGuideCommand;

        public TimetableSettings Settings
        {
            get => _settings;
            private set
            {
                if (Equals(_settings, value)) return;
                _settings = value;
                // Assigning a new Settings object raises every property that reads from it.
                RaisePropertyChanged(() => TimetableDays);
                RaisePropertyChanged(() => TimetableDaysText);
                RaisePropertyChanged(() => SetWeekValue);
                RaisePropertyChanged(() => SetDayValue);
                RaisePropertyChanged(() => Settings);
            }
        }

        public IEnumerable<int> RotationWeekCountOptions => _rotationWeekCountOptions;

        public ObservableCollection<KVP<int, string>> RotationWeeks => _rotationWeeks;

        public IEnumerable<int> RotationDayCountOptions => _dayCountOptions;

        public ObservableCollection<KVP<int, string>> RotationDays => _rotationDays;

        public ICollection<Tuple<int, string, int>> Days
        {
            get => _days;
            private set
            {
                if (Equals(Days, value)) return;
                _days = value;
                RaisePropertyChanged(() => Days);
            }
        }

        public DaysOfWeek TimetableDays
        {
            get => Settings?.Days ?? DaysOfWeek.None;
            set
            {
                if (TimetableDays == value) return;

                var dayFlags = (int)value;
                var bit = 0;

                // Fills the lowest unset bits, starting at bit 0, until at least four days are set
                // or bit 6 has been tried. Example: with only bit 1 set, bits 0, 2 and 3 are
                // added, giving 0b1111.
                while (EnumEx.GetSetFlagCount(dayFlags) < 4)
                {
                    var dayFlag = (1 << bit);
                    if ((dayFlags & dayFlag) == 0)
                    {
                        dayFlags = dayFlags | dayFlag;
                    }
                    bit++;
                    if(bit >= 7) break;
                }
                Settings.Days = (DaysOfWeek)dayFlags;
                RaisePropertyChanged(() => TimetableDaysText);
                RaisePropertyChanged(() => TimetableDaysText);
                RaisePropertyChanged(() => TimetableDays);
            }
        }

        public string TimetableDaysText
        {
            get
            {
                var days = new List<string>();
                foreach (var day in DateTimeFormat.ShortDays)
                {
                    // Each day's own bit (1 << DayOfWeek) is tested, so the names follow the
                    // display order while matching their days.
                    if ((TimetableDays & (DaysOfWeek)(1 << (int)day.DayOfWeek)) != 0)
                    {
                        days.Add(day.Name);
                    }
                }
                return String.Join(", ", days);
            }
        }

        public KVP<int, string> SetWeekValue
        {
            // Returns null when no list item carries the stored week, for example before the list
            // has been built.
            get => RotationWeeks.FirstOrDefault(x => x.Key == Settings.SetWeek);
            set
            {
                if (Equals(SetWeekValue, value)) return;
                // A null selection stores week 0.
                Settings.SetWeek = value?.Key ?? 0;
                RaisePropertyChanged(() => SetWeekValue);
            }
        }

        public KVP<int, string> SetDayValue
        {
            get => RotationDays.FirstOrDefault(x => x.Key == Settings.SetDay);
            set
            {
                if (Equals(SetDayValue, value)) return;
                Settings.SetDay = value?.Key ?? 0;
                RaisePropertyChanged(() => SetDayValue);
            }
        }

        public Uri UpgradeGuideUri => new Uri("http://feedback.example/knowledgebase/articles/498459");

        public ICommand UpgradeGuideCommand
        {
            get { return Command.Create(ref _upgradeGuideCommand, ViewUpgradeGuide); }
        }

        private void ViewUpgradeGuide()
        {
            Mvx.IoCProvider.Resolve<ITaskProvider>().ShowWebUri(UpgradeGuideUri);
        }

        public override async void Start()
        {
            base.Start();

            // Built before the settings load because it depends only on DateTimeFormat.ShortDays.
            Days = DateTimeFormat.ShortDays
                .Select((x, i) => new Tuple<int, string, int>(1 << (int)x.DayOfWeek, x.Name, i)).ToList();

            var timetableSettings = await TimetableSettings.Get(Mvx.IoCProvider.Resolve<ISingletonDataStore>(), true);

            // Sizes the pick lists and clamps out-of-range week or day values on the loaded object
            // before it is cloned, so the clone starts within range.
            this.SetAvailableWeeksAndDays(timetableSettings);

            // The screen edits this clone, and it is the clone that SaveChangesAsync stores.
            Settings = timetableSettings.Clone();

            if (Settings.IsWeekRotation)
            {
                Settings.SetWeek = Settings.GetCurrentWeek();
                RaisePropertyChanged(() => SetWeekValue);
            }
            if (Settings.IsDayRotation)
            {
                // When no rotation day is found for the current date, 0 is stored.
                Settings.SetDay = Settings.GetDayForCurrentDate() ?? 0;
                RaisePropertyChanged(() => SetDayValue);
            }

            // Tracking and the subscription begin only after the current week and day are filled
            // in, so those assignments do not reach the handler or stamp Set.
            _settingsChangeTracker = Settings.TrackChanges();

            _subscription = Settings.WeakSubscribe(TimetableSettingsOnPropertyChanged);
        }

        public void TimetableSettingsOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            bool isWeekRotation = false, isDayRotation = false;
            switch (e.PropertyName)
            {
                // User changes from standard => rotation or vice versa
                case "Mode":
                    // A mode switch resets the settings to their defaults, and the flags below
                    // re-raise the selection for the new mode.
                    Settings.SetDefaults();
                    isWeekRotation = Settings.IsWeekRotation;
                    isDayRotation = Settings.IsDayRotation;
                    break;

                case "DayCount":
                case "WeekCount":
                    this.SetAvailableWeeksAndDays();
                    break;

                case "UseLetters":
                    foreach (var item in this.RotationWeeks)
                    {
                        // Labels follow the user's lettered-schedule setting rather than Settings,
                        // and are rewritten on the existing items.
                        item.Value = User.Current.Settings.IsRotationScheduleLettered
                            ? item.Key.ToLetter()
                            : item.Key.ToString();
                    }
                    foreach (var item in this.RotationDays)
                    {
                        item.Value = User.Current.Settings.IsRotationScheduleLettered
                            ? item.Key.ToLetter()
                            : item.Key.ToString();
                    }
                    break;

                case "SetWeek":
                case "SetDay":
                    // Choosing a week or day records when it was chosen, in UTC.
                    this.Settings.Set = DateTime.UtcNow;
                    break;
            }

            // The getter looks items up by key, so the SetWeek test holds only when no list item
            // matches the new value.
            if (isWeekRotation || (e.PropertyName == "SetWeek" && !(SetWeekValue != null && SetWeekValue.Key == Settings.SetWeek)))
                RaisePropertyChanged(() => SetWeekValue);

            if (isDayRotation || (e.PropertyName == "SetDay" && !(SetDayValue != null && SetDayValue.Key == Settings.SetDay)))
                RaisePropertyChanged(() => SetDayValue);
        }

        private void SetAvailableWeeksAndDays(TimetableSettings tSettings = null)
        {
            // With no argument the current Settings is used; before Start assigns it, the method
            // returns without changing anything.
            tSettings = tSettings ?? Settings;

            if (tSettings == null)
                return;

            if (tSettings.IsWeekRotation)
            {
                this.SetWeeksOrDaysFromCount(this.RotationWeeks, tSettings.WeekCount ?? TimetableSettings.DefaultRotationWeekCount);

                // Clamps a set week beyond the new count: WeekCount going from 4 to 2 turns
                // SetWeek 3 into 2. A null WeekCount makes the comparison false.
                if (tSettings.SetWeek > tSettings.WeekCount)
                    tSettings.SetWeek = tSettings.WeekCount;
            }

            if (tSettings.IsDayRotation)
            {
                this.SetWeeksOrDaysFromCount(this.RotationDays, tSettings.DayCount ?? TimetableSettings.DefaultRotationDayCount);

                if (tSettings.SetDay > tSettings.DayCount)
                    tSettings.SetDay = tSettings.DayCount;
            }
        }

        private void SetWeeksOrDaysFromCount(ObservableCollection<KVP<int, string>> items, int count)
        {
            // Grows or shrinks only at the end, so existing items keep their positions. Example: 2
            // items and count 4 adds keys 3 and 4, while 4 items and count 2 removes indices 3
            // then 2.
            if (items.Count < count)
            {
                for (short i = (short)(items.Count + 1); i <= count; i++)
                {
                    items.Add(
                        new KVP<int, string>(i,
                            User.Current.Settings.IsRotationScheduleLettered
                                ? Humanize.NumberToLetter(i)
                                : i.ToString()));
                }
            }
            else if (count < items.Count)
            {
                // Count is decreased
                for (int i = items.Count; i > count; i--)
                {
                    items.RemoveAt(i - 1);
                }
            }
        }

        protected override async Task SaveChangesAsync()
        {
            // The tracker is null until Start reaches it, which counts as no changes.
            if (_settingsChangeTracker?.HasChanges() == true)
            {
                // Only users with no school, or teachers, write the settings; for anyone else
                // nothing is saved.
                if (User.School == null || User.IsTeacher)
                {
                    Settings.Purge();
                    // UpdatedAt is stamped before Syncify and Save so the stored copy carries it.
                    Settings.UpdatedAt = DateTime.UtcNow;

                    Settings.Syncify();
                    await Settings.Save(Mvx.IoCProvider.Resolve<ISingletonDataStore>());

                    // The message is published after the save has completed, and a data sync is
                    // requested after that.
                    this.Messenger.Publish(
                        new TimetableSettingsChangedEventMessage(this, Settings));

                    Mvx.IoCProvider.Resolve<ISyncService>().TrySync(SyncTriggerKind.Data);
                }
            }
        }
    }
}
