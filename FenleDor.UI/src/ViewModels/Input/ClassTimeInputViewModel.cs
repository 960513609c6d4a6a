/*
 * Edits a single time slot of a class and writes it back into that class's Times collection. The
 * caller must run Init with a NavObject before StartAsync. StartAsync loads the class from the
 * input cache, an optional academic year and the scheduling options. It then clones the existing
 * time, or builds a new one from user defaults, and sets the day mode without wiping the item's
 * day fields. All edits go to InputItem. Save validates it, copies it into the matching entry or
 * adds it to the class, closes the view and raises Saved. Delete and DeleteWithConfirmation remove
 * it through RemoveById and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using FenleDor.Data;
using FenleDor.Data.UI;
using MvvmCross.WeakSubscription;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using FenleDor.Data.Settings;
using FenleDor.Data.Store;
using FenleDor.Data.Validation;
using FenleDor.ObjectModel;
using FenleDor.Reflection;
using FenleDor.UI.Helpers;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels.Base;
using FenleDor.Utility;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Color = System.Drawing.Color;
using CancellationToken = System.Threading.CancellationToken;
using FenleDor.Globalization;
using MvvmCross;

namespace FenleDor.UI.ViewModels.Input
{
    /// <summary>
    /// ViewModel for the class time input view
    /// </summary>
    [Screen(DoNotTrack = true)]
    public class ClassTimeInputViewModel : BaseViewModel, IInputViewModel, ILoaded
    {
        #region Errors
        /// <summary>
        /// Field-to-message map from the last failed Save; Save sets it back to null once
        /// validation passes.
        /// </summary>
        private IDictionary<string, string> _errors;

        public IDictionary<string, string> Errors
        {
            get { return _errors; }
            protected set
            {
                if (Equals(Errors, value)) return;

                _errors = value;
                // HasErrors is computed from Errors, so it is notified together with it.
                RaisePropertyChanged(() => HasErrors);
                RaisePropertyChanged(() => Errors);
            }
        }


        public bool HasErrors
        {
            // An empty dictionary counts as no errors, the same as null.
            get { return Errors != null && Errors.Any(); }
        }
        #endregion

        /// <summary>
        /// Set only in StartAsync when the class has an ActualColor; otherwise it stays the default
        /// Color value.
        /// </summary>
        private Color _color;

        public Color Color
        {
            get { return _color; }

            private set
            {
                if (_color == value) return;

                _color = value;
                RaisePropertyChanged(() => Color);
            }
        }

        /// <summary>
        /// Raised only by Save, after the item has been written into the class and the view closed;
        /// cancel and delete never raise it.
        /// </summary>
        public event EventHandler Saved;

        #region Properties

        /// <summary>
        /// Filled by SetSchedulingOptionsAsync; decides whether a new item gets RotationWeek and
        /// RotationDays and whether RotationWeekText is shown.
        /// </summary>
        private bool _isWeekRotationEnabled;

        public bool IsWeekRotationEnabled
        {
            get { return _isWeekRotationEnabled; }
            private set
            {
                if (_isWeekRotationEnabled == value) return;

                _isWeekRotationEnabled = value;
                RaisePropertyChanged(() => IsWeekRotationEnabled);
            }
        }

        private bool _isDayRotationEnabled;

        public bool IsDayRotationEnabled
        {
            get { return _isDayRotationEnabled; }
            private set
            {
                if (_isDayRotationEnabled == value) return;

                _isDayRotationEnabled = value;
                RaisePropertyChanged(() => IsDayRotationEnabled);
            }
        }

        /// <summary>
        /// When editing, this holds a clone, so changes reach the class's own entry only when Save
        /// copies them back.
        /// </summary>
        private ClassTime _inputItem;

        public ClassTime InputItem
        {
            get { return _inputItem; }
            private set
            {
                if (Equals(_inputItem, value)) return;

                _inputItem = value;
                RaisePropertyChanged(() => SaveCommand);
                RaisePropertyChanged(() => DeleteCommand);
                RaisePropertyChanged(() => DeleteWithConfirmationCommand);
                RaisePropertyChanged(() => InputItem);
            }
        }

        /// <summary>
        /// Set by Init: true when the NavObject's TimeGuid is empty.
        /// </summary>
        private bool _isNew;

        public bool IsNew
        {
            get { return _isNew; }
            private set
            {
                if (_isNew == value) return;

                _isNew = value;
                RaisePropertyChanged(() => IsUpdate);
                RaisePropertyChanged(() => InputTypeText);
                RaisePropertyChanged(() => IsNew);
            }
        }

        public bool IsUpdate => !IsNew;

        private bool _canDelete;

        public bool CanDelete
        {
            get { return _canDelete; }
            set
            {
                if (_canDelete == value) return;

                _canDelete = value;
                RaisePropertyChanged(() => DeleteCommand);
                RaisePropertyChanged(() => DeleteWithConfirmationCommand);
                RaisePropertyChanged(() => CanDelete);
                // The delete predicates read CanDelete, so commands already created are told to
                // re-query; the null checks cover commands not yet created.
                _deleteCommand?.RaiseCanExecuteChanged();
                _deleteWithConfirmationCommand?.RaiseCanExecuteChanged();
            }
        }

        public string InputTypeText => IsNew ? "New" : "Edit";
        #endregion

        #region Day Types
        // Build a list of the different day types so that the user 
        // can select what timetable layout they wish to use
        private IEnumerable<ClassDayType> _dayTypes;
        /// <summary>
        /// Built on first read and then reused; offers exactly Calendar and Day.
        /// </summary>
        public IEnumerable<ClassDayType> DayTypes => _dayTypes ?? (_dayTypes = new[] { ClassDayType.Calendar, ClassDayType.Day });


        private ClassDayType _dayType;

        public ClassDayType DayType
        {
            get { return _dayType; }
            set
            {
                if (_dayType == value) return;

                _dayType = value;

                RaisePropertyChanged(() => IsDayRotation);
                RaisePropertyChanged(() => SaveCommand);
                RaisePropertyChanged(() => DayType);
                // Changing the mode through this setter resets the item's Days and RotationDays,
                // which drops the earlier selection.
                OnDayTypeChanged();
            }
        }
        #endregion

        #region Rotation

        /// <summary>
        /// Used while loading so that an existing item's Days or RotationDays are kept; unlike the
        /// DayType setter it never calls OnDayTypeChanged.
        /// </summary>
        private void SetDayTypeWithoutChange(ClassDayType dayType)
        {
            _dayType = dayType;
            RaisePropertyChanged(() => DayType);
            RaisePropertyChanged(() => IsDayRotation);
        }

        public bool IsDayRotation => DayType == ClassDayType.Day;

        #endregion

        #region RotationWeeks/Days

        /// <summary>
        /// Pairs of week number and label; week 0 means every week.
        /// </summary>
        private ObservableCollection<Tuple<int, string>> _rotationWeeks;

        public ObservableCollection<Tuple<int, string>> RotationWeeks
        {
            get { return _rotationWeeks; }
            private set
            {
                if (Equals(RotationWeeks, value)) return;

                _rotationWeeks = value;
                RaisePropertyChanged(() => RotationWeeks);
            }
        }

        /// <summary>
        /// Triples of bit flag (1 &lt;&lt; d), label and zero-based index d.
        /// </summary>
        private ObservableCollection<Tuple<int, string, int>> _rotationDays;

        public ObservableCollection<Tuple<int, string, int>> RotationDays
        {
            get { return _rotationDays; }
            private set
            {
                if (Equals(RotationDays, value)) return;

                _rotationDays = value;
                RaisePropertyChanged(() => RotationDays);
            }
        }

        /// <summary>
        /// Triples of day flag, short day name and position in DateTimeFormat.ShortDays.
        /// </summary>
        private ICollection<Tuple<int, string, int>> _days;

        public ICollection<Tuple<int, string, int>> Days
        {
            get { return _days; }
            private set
            {
                if (Equals(Days, value)) return;

                _days = value;
                RaisePropertyChanged(() => Days);
            }
        }

        private string _rotationWeekText;

        public string RotationWeekText
        {
            get { return _rotationWeekText; }
            private set
            {
                if (String.Equals(_rotationWeekText, value, StringComparison.Ordinal)) return;

                _rotationWeekText = value;
                RaisePropertyChanged(() => RotationWeekText);
            }
        }

        #endregion

        #region Commands
        private MvxCommand _saveCommand;
        /// <summary>
        /// No predicate is passed, so Save has no enable condition; Save itself returns early when
        /// InputItem is null.
        /// </summary>
        public ICommand SaveCommand => Command.Create(ref _saveCommand, Save);

        private MvxCommand _cancelInputCommand;
        public ICommand CancelInputCommand => Command.Create(ref _cancelInputCommand, CancelInput);

        private MvxCommand _deleteCommand;
        public ICommand DeleteCommand => Command.Create(ref _deleteCommand, Delete, () => CanDelete);

        private MvxCommand _deleteWithConfirmationCommand;
        public ICommand DeleteWithConfirmationCommand => Command.Create(ref _deleteWithConfirmationCommand, DeleteWithConfirmation, () => CanDelete);

        private MvxCommand<bool> _isDayRotationCommand;
        /// <summary>
        /// Receives the view's bool and turns it into a DayType, which goes through the resetting
        /// setter.
        /// </summary>
        public ICommand IsDayRotationCommand => _isDayRotationCommand ?? (_isDayRotationCommand = new MvxCommand<bool>(IsDayRotationChanged));
        #endregion

        #region Services/Data
        private readonly IFeatureService _featureService;

        private AcademicYear _inputAcademicYear;
        private Class _inputClass;
        /// <summary>
        /// Copied from user settings in StartAsync; used only for a new item's end time.
        /// </summary>
        private int _defaultDuration;

        /// <summary>
        /// Kept from StartAsync; the enforcer is tied to InputItem's StartTime and EndTime.
        /// </summary>
        private IDisposable _timeRangeEnforcer, _inputItemSubscription;
        #endregion

        #region Navigation/Init
        /// <summary>
        /// An empty YearGuid means timetable settings supply the scheduling options; an empty
        /// TimeGuid means a new time is being created.
        /// </summary>
        public class NavObject
        {
            public Guid YearGuid { get; set; }
            public Guid TimeGuid { get; set; }
        }

        private NavObject _navObject;

        /// <summary>
        /// Initializes the ViewModel. 
        /// Must be called after construction.
        /// </summary>
        public void Init(NavObject navObject)
        {
            _navObject = navObject;
            IsNew = _navObject.TimeGuid.IsEmpty();
        }
        #endregion

        #region Constructor
        public ClassTimeInputViewModel(IFeatureService featureService)
        {
            _featureService = featureService;
        }

        protected override async Task<bool> StartAsync()
        {
            await base.StartAsync();

            // Without Init there is no NavObject to tell new from edit, so start fails at once.
            if (_navObject == null)
                throw new Exception("ClassTimeInputViewModel should not be created without params. Init() must be called before Start()");

            // The class comes from the input cache, so new and changed times are written into that
            // cached instance.
            _inputClass = Mvx.IoCProvider.GetSingleton<IInputCacheService<Class>>().GetItem();

            if (_inputClass.ActualColor != null)
            {
                Color = UserColors.GetColor(_inputClass.ActualColor, await _featureService.CanUseFeatureAsync(Feature.ExtraColors)).Color;
            }

            if (!_navObject.YearGuid.IsEmpty())
            {
                _inputAcademicYear = await Mvx.IoCProvider.Resolve<IAcademicYearRepository>().GetAsync(_navObject.YearGuid);
            }

            var userSettings = User.Settings;

            _defaultDuration = userSettings.DefaultDuration;
            // Example: for Wednesday, DayOfWeek is 3, so the flag is 1 << 3 = 8. The third value
            // is the position in ShortDays, which can differ from the DayOfWeek number.
            Days = DateTimeFormat.ShortDays.Select((x, i) => new Tuple<int, string, int>((1 << (int)x.DayOfWeek), x.Name, i)).ToObservableCollection();

            // Must finish before the new item is built, because its defaults read the rotation
            // flags set here.
            await SetSchedulingOptionsAsync();

            // If updating, load the data
            if (!_navObject.TimeGuid.IsEmpty())
            {
                // SingleOrDefault throws if two times share the Guid; null means the time is no
                // longer in the class.
                var inputClassTime = _inputClass.Times.SingleOrDefault(x => x.Guid == _navObject.TimeGuid);

                if (inputClassTime == null)
                {
                    // A missing time closes the view, and StartAsync reports failure by returning
                    // false.
                    await this.NavigationService.Close(this);

                    return false;
                }

                this.InputItem = inputClassTime.Clone();
            }
            else
            {
                // Example: a default start of 9:00 with a 60 minute duration gives an end of
                // 10:00. When day rotation is enabled, Days is null and RotationDays is None, so
                // the new item starts in Day mode.
                this.InputItem = new ClassTime
                {
                    StartTime = userSettings.DefaultStartTime,
                    EndTime = userSettings.DefaultStartTime.Add(TimeSpan.FromMinutes(_defaultDuration)),
                    // These are only set if enabled
                    RotationWeek = (this.IsWeekRotationEnabled) ? 0 : (int?)null,
                    RotationDays = (this.IsDayRotationEnabled) ? FenleDor.Data.RotationDays.None : (RotationDays?)null,
                    Days = (this.IsDayRotationEnabled) ? (DaysOfWeek?)null : DaysOfWeek.None
                };
            }

            // These are not normal properties and must be set seperately
            if (this.IsWeekRotationEnabled && !this.InputItem.RotationWeek.HasValue)
            {
                // An existing time can have a null RotationWeek while week rotation is on; it is
                // given 0, meaning every week.
                this.InputItem.RotationWeek = 0;
            }

            // The mode is taken from whether RotationDays has a value; OnDayTypeChanged keeps
            // exactly one of Days and RotationDays non-null.
            SetDayTypeWithoutChange(this.InputItem.RotationDays.HasValue ? ClassDayType.Day : ClassDayType.Calendar);

            // Created only after InputItem is final, since it is bound to that instance.
            _timeRangeEnforcer = new TimeRangeEnforcer<ClassTime>(this.InputItem, x => x.StartTime, x => x.EndTime);
            // A weak subscription, so the item does not hold this view model alive; it is used
            // only to refresh the week label.
            _inputItemSubscription = this.InputItem.WeakSubscribe(InputItemOnPropertyChanged);

            SetRotationWeekText();

            // Only existing times can be deleted.
            this.CanDelete = !this.IsNew;

            return true;
        }

        private void InputItemOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(ClassTime.RotationWeek):
                    this.SetRotationWeekText();
                    break;
            }
        }
        #endregion

        #region SetAvailableWeeksAndDays
        /// <summary>
        /// A null count leaves that list untouched, so it stays null if it was never set.
        /// </summary>
        private void SetAvailableWeeksAndDays(int? weekCount, int? dayCount)
        {
            var isLettered = this.User.Settings.IsRotationScheduleLettered;

            // Week 0 means every week. 
            if (weekCount.HasValue)
            {
                // Example: weekCount 2 gives range 0..2, so three entries: "Every Week", then week
                // 1 and week 2, labelled as digits or by Humanize.NumberToLetter when lettered.
                this.RotationWeeks = Enumerable.Range(0, weekCount.Value + 1).Select(w => new Tuple<int, string>(w, (w != 0) ? ("Week " + (isLettered ? Humanize.NumberToLetter(w) : w.ToString())) : "Every Week")).ToObservableCollection();
            }

            if (dayCount.HasValue)
            {
                // Example: dayCount 3 gives flags 1, 2 and 4 with labels for 1 to 3 and indices 0
                // to 2. Unlike the week list, there is no extra entry at 0.
                this.RotationDays = Enumerable.Range(0, dayCount.Value).Select(d => new Tuple<int, string, int>((1 << d), (isLettered) ? Humanize.NumberToLetter(d + 1) : (d + 1).ToString(), d)).ToObservableCollection();
            }
        }

        private void SetRotationWeekText()
        {
            // The label is cleared when week rotation is off or no item is loaded.
            if (this.InputItem == null || !IsWeekRotationEnabled)
            {
                this.RotationWeekText = null;
            }
            else if (this.InputItem.RotationWeek == null || this.InputItem.RotationWeek <= 0)
            {
                // Week 0 and any negative week are both shown as every week.
                this.RotationWeekText = Catalog.GetString("Every Week");
            }
            else
            {
                this.RotationWeekText = String.Format(Catalog.GetString("Week {0}"), (User.Settings.IsRotationScheduleLettered) ? Humanize.NumberToLetter(this.InputItem.RotationWeek.Value) : this.InputItem.RotationWeek.Value.ToString());
            }
        }

        /// <summary>
        /// Loads the scheduling options from the academic year or timetable settings to determine
        /// which types of scheduling are enabled.
        /// </summary>
        /// <remarks>
        /// The multiple week/day counts are separate - wee don't need a week/day count for both.
        /// </remarks>
        private async Task SetSchedulingOptionsAsync()
        {
            // An academic year takes precedence over the timetable settings.
            if (_inputAcademicYear != null)
            {
                this.IsWeekRotationEnabled = _inputAcademicYear.Scheduling.IsWeekRotation;
                this.IsDayRotationEnabled = _inputAcademicYear.Scheduling.IsDayRotation;

                SetAvailableWeeksAndDays(_inputAcademicYear.Scheduling.WeekCount, _inputAcademicYear.Scheduling.DayCount);
            }
            else
            {
                var settings = await TimetableSettings.Get(Mvx.IoCProvider.Resolve<ISingletonDataStore>(), false);

                if (settings != null)
                {
                    this.IsWeekRotationEnabled = settings.IsWeekRotation;
                    this.IsDayRotationEnabled = settings.IsDayRotation;

                    SetAvailableWeeksAndDays(settings.WeekCount, settings.DayCount);
                }
                else
                {
                    // With no settings both rotations are off, and RotationWeeks and RotationDays
                    // are not built.
                    this.IsWeekRotationEnabled = false;
                    this.IsDayRotationEnabled = false;
                }
            }
        }
        #endregion

        private void OnDayTypeChanged()
        {
            if (this.DayType == ClassDayType.Calendar)
            {
                // Calendar mode uses weekday flags and clears rotation days; Day mode does the
                // reverse, so the two fields never both hold a value.
                this.InputItem.Days = DaysOfWeek.None;
                this.InputItem.RotationDays = null;
            }
            else
            {
                this.InputItem.Days = null;
                this.InputItem.RotationDays = FenleDor.Data.RotationDays.None;
            }
        }

        #region Save/Cancel/Delete
        private void Save()
        {
            if (this.InputItem == null) return;

            // The rule set name follows the current mode, so only the active day field is
            // validated.
            var validationContext = new ValidationContext(this.InputItem, IsDayRotation ? "RotationDay" : "DayOfWeek");

            // Example: a start of 9:00 and an end of 9:03 gives 3 minutes, which fails whenever
            // Class.MinimumClassLength is greater than 3.
            validationContext.AddCustomValidationCheck("Time", "End time must be 5 or more minutes after the start time", ignored =>
            {
                var minutesDiff = (this.InputItem.EndTime - this.InputItem.StartTime).TotalMinutes;

                return minutesDiff >= Class.MinimumClassLength;
            });

            if (!validationContext.IsValid())
            {
                // On failure the view stays open and shows the errors; nothing is written to the
                // class.
                Errors = validationContext.Errors;

                return;
            }

            Errors = null;

            if (this.InputItem.Guid.IsEmpty())
            {
                // A new item gets its Guid here, so the lookup below and later edits can match it
                // by Guid.
                this.InputItem.Guid = Guid.NewGuid();
            }

            // An edited clone is a different object, so it is found by Guid. A new item matches
            // nothing and is added as it is.
            var existingTime = _inputClass.Times.SingleOrDefault(x => x == this.InputItem || x.Guid == this.InputItem.Guid);

            if (existingTime != null)
            {
                // Copying values into the existing entry keeps the class's own instance in place
                // instead of replacing it.
                this.InputItem.CopyPropertyValuesTo(existingTime);
            }
            else
            {
                _inputClass.Times.Add(this.InputItem);
            }

            // The view is closed before Saved is raised, so handlers run after the close request.
            this.NavigationService.Close(this);

            Saved?.Invoke(this, EventArgs.Empty);
        }

        private void CancelInput()
        {
            this.NavigationService.Close(this);
        }

        private void Delete()
        {
            if (_inputClass != null && this.InputItem != null)
            {
                // The item is removed by RemoveById, because InputItem may be a clone rather than
                // the stored instance.
                _inputClass.Times.RemoveById(this.InputItem);
            }

            this.NavigationService.Close(this);
        }

        private void DeleteWithConfirmation()
        {
            // The event is tracked before the null checks, so it is recorded even when nothing is
            // deleted.
            Analytics.TrackEvent("Class Time", "Click", "Delete");

            if (_inputClass == null || this.InputItem == null) return;

            // When the class Guid is empty, the time is removed without asking; otherwise Delete
            // runs only after the user confirms.
            if (_inputClass.Guid.IsEmpty())
            {
                this.Delete();
            }
            else
            {
                // The prompt reads "Delete this time?".
                DialogService.RequestConfirmation($"Delete this {"Time".ToLower()}?", null, ConfirmationType.Delete, Delete);
            }
        }
        #endregion

        private void IsDayRotationChanged(bool isDayRotation)
        {
            this.DayType = isDayRotation ? ClassDayType.Day : ClassDayType.Calendar;
        }
    }
}
