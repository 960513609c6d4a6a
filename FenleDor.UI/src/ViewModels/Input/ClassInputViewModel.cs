/*
 * Drives the input form for a class, which is either recurring (weekly times within a date range
 * or academic schedule) or one-off (a single date with start and end times). Start reads the
 * extended-colour feature flag before the base start, then syncs the colour picker; each new or
 * replaced item gets type-specific defaults and one range enforcer. Changes flow through
 * InterceptRaisePropertyChanged: a class-type change purges and re-defaults the item, and a
 * schedule change recomputes EffectiveSchedule, the date limits and the help text. Validation and
 * the save hook assign the year/term links and may prompt about holidays or missing academic
 * years.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.Windows.Input;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.ObjectModel;
using FenleDor.UI.Services;
using FenleDor.Utility;
using FenleDor.UI.Helpers;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace FenleDor.UI.ViewModels.Input
{
    public class ClassInputViewModel : SubjectDependentInputViewModel<Class>
    {
        #region Fields

        /// <summary>
        /// Minimum number of days between start and end dates; it is the enforcer's MinRangeDays
        /// and also offsets MaxStartDate and MinEndDate from the schedule bounds.
        /// </summary>
        private const Int32 MIN_DURATION_IN_DAYS = 1;

        /// <summary>
        /// Exists only while the class type is one-off; switching to recurring disposes it and sets
        /// it to null.
        /// </summary>
        private IDisposable _timeRangeEnforcer;
        /// <summary>
        /// Exists only for recurring classes; it is rebuilt on every SetupDateRangeEnforcer call
        /// and is null for one-off classes or when there is no item.
        /// </summary>
        private DateRangeEnforcer<Class> _dateRangeEnforcer;


        private readonly IFeatureService _featureService;

        /// <summary>
        /// Stays false until StartAsync awaits the feature check, so Colors read earlier returns
        /// the basic set.
        /// </summary>
        private Boolean _canUseExtendedColors;

        /// <summary>
        /// Null until first assigned; InputClassType then reports Recurring.
        /// </summary>
        private ClassType? _inputClassType;

        #endregion

        public override string ItemTypeName => "Class";
        
        /// <summary>
        /// Rebuilt from UserColors on every read, so its contents follow _canUseExtendedColors at
        /// the moment of reading.
        /// </summary>
        public IEnumerable<UserColor> Colors => UserColors.GetColors(_canUseExtendedColors);

        private UserColor _selectedColor;
        public UserColor SelectedColor
        {
            get => _selectedColor;
            set
            {
                if (this.SetProperty(ref _selectedColor, value))
                {
                    if (this.InputItem != null)
                    {
                        // The identifier comparison stops a loop: writing Color raises
                        // PropertyChanged, which calls SetSelectedColor and sets this property
                        // again.
                        if (value == null || value.Identifier != this.InputItem.Color)
                        {
                            // Will be updated via PropertyChanged on Color
                            this.InputItem.Color = value?.Identifier;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty item colour gives no selection. Otherwise the normalised identifier is
        /// matched against Colors, and an identifier not found there falls back to the first entry.
        /// </summary>
        private void SetSelectedColor()
        {
            var color = !String.IsNullOrEmpty(this.InputItem?.Color) ? UserColors.NormalizeColorIdentifier(this.InputItem.Color) : null;

            this.SelectedColor = color != null ? this.Colors.SingleOrDefault(x => x.Identifier == color) ?? this.Colors.FirstOrDefault() : null;
        }

        public ClassType InputClassType
        {
            get => _inputClassType ?? ClassType.Recurring;
            set
            {
                // With no item the assignment is silently dropped, so OnInputItemChanged assigns
                // it only after the item exists.
                if (this.InputItem != null)
                {
                    // Only allow change if new (fixes cases where user may inadvertently change something
                    // e.g. appbar swipe change class type)
                    if (this.IsNew || !_inputClassType.HasValue)
                    {
                        // Raising InputClassType is caught by InterceptRaisePropertyChanged, which
                        // purges the item and reapplies defaults for the new type.
                        this.SetProperty(ref _inputClassType, value);
                        this.RaisePropertyChanged(() => IsRecurring);
                    }
                }
            }
        }

        public Boolean IsRecurring => this.InputClassType == ClassType.Recurring;

        /// <summary>
        /// With a schedule selected, a subject whose schedule is a term overrides that selection; a
        /// subject year does not. With nothing selected, the subject's own schedule, possibly null,
        /// is returned.
        /// </summary>
        public IAcademicSchedule EffectiveSchedule
        {
            get
            {
                if (this.SelectedSchedule != null)
                {
                    return (this.InputItem.Subject?.Schedule != null && this.InputItem.Subject.Schedule is AcademicTerm) ? this.InputItem.Subject.Schedule : this.SelectedSchedule;
                }

                return this.InputItem.Subject?.Schedule;
            }
        }

        public String HelpText
        {
            get
            {
                // Sources are checked in priority order: explicit start/end dates, then the
                // effective schedule, then the indefinite message. A missing subject gives the
                // indefinite message even when a schedule is selected.
                if (this.InputItem == null || this.InputClassType == ClassType.OneOff)
                    return String.Empty;

                if (this.InputItem.Subject == null)
                {
                    return "This class will exist in your timetable indefinitely unless a year/term is set or start/end dates are specified";
                }

                var effectiveSchedule = this.EffectiveSchedule;

                if (this.InputItem.HasStartEndDates)
                {
                    return $"This class will exist in your timetable from {this.InputItem.StartDate:D} - {this.InputItem.EndDate:D}";
                }
                else if (effectiveSchedule != null)
                {
                    return $"This class will exist in your timetable from {effectiveSchedule.StartDate:D} - {effectiveSchedule.EndDate:D} unless start/end dates are specified";
                }
                else
                {
                    return "This class will exist in your timetable indefinitely unless a year/term is set or start/end dates are specified";
                }
            }
        }

        MvxCommand<Boolean> _overrideColorCommand;
        public ICommand OverrideColorCommand
        {
            get => Command.Create<Boolean>(ref _overrideColorCommand, this.OverrideColor, null);
        }

        IMvxAsyncCommand _newTimeCommand;
        public ICommand NewTimeCommand
        {
            // Passing null makes ShowTimeInput send a navigation object without a TimeGuid.
            get => _newTimeCommand ?? (_newTimeCommand = new MvxAsyncCommand(async () => await this.ShowTimeInput(null)));
        }

        IMvxAsyncCommand<ClassTime> _editTimeCommand;
        public ICommand EditTimeCommand
        {
            get => _editTimeCommand ?? (_editTimeCommand = new MvxAsyncCommand<ClassTime>(this.ShowTimeInput));
        }

        MvxCommand<ClassTime> _deleteTimeCommand;
        public ICommand DeleteTimeCommand
        {
            get => Command.Create<ClassTime>(ref _deleteTimeCommand, this.DeleteTime, null);
        }

        MvxCommand<Boolean> _hasStartEndDatesCommand;
        public ICommand HasStartEndDatesCommand
        {
            get => Command.Create<Boolean>(ref _hasStartEndDatesCommand, this.HasStartEndDatesChanged, null);
        }

        private void OverrideColor(Boolean shouldOverride)
        {
            // True assigns the first available colour's identifier; false clears the override.
            // Either way the Color change reaches OnInputItemPropertyChanged, which resyncs
            // SelectedColor and calls SetColor.
            this.InputItem.Color = shouldOverride ? this.Colors?.First().Identifier : null;
        }

        private async Task ShowTimeInput(ClassTime time)
        {
            // The unsaved class is put in the input cache before navigation, where the time input
            // view model can reach it.
            Mvx.IoCProvider.Resolve<IInputCacheService<Class>>().SetItem(this.InputItem);

            var navObject = new ClassTimeInputViewModel.NavObject();

            if (this.SelectedSchedule != null)
            {
                // A selected year supplies its own Guid; a term supplies its parent YearGuid, or
                // Guid.Empty when that is null.
                navObject.YearGuid = this.SelectedSchedule is AcademicYear ? this.SelectedSchedule.Guid : ((AcademicTerm)this.SelectedSchedule).YearGuid.GetValueOrDefault();
            }

            if (time != null)
            {
                navObject.TimeGuid = time.Guid;
            }

            await this.ShowViewModel<ClassTimeInputViewModel>(navObject);
        }

        private void DeleteTime(ClassTime time)
        {
            // Only the in-memory Times collection changes here.
            this.InputItem.Times.Remove(time);
        }

        private void HasStartEndDatesChanged(Boolean hasStartEndDates)
        {
            if (this.InputItem == null) return;

            if (hasStartEndDates)
            {
                // Dates already set are kept rather than reset.
                if (this.InputItem.HasStartEndDates) return;

                // Example: with today snapped by GetClosestInDays to 10 March, the start is 10
                // March and the end is 10 April, also passed through GetClosestInDays.
                var startDate = DateTimeEx.Today.GetClosestInDays();

                this.InputItem.StartDate = startDate;
                this.InputItem.EndDate = startDate.AddMonths(1).GetClosestInDays();
            }
            else
            {
                this.InputItem.StartDate = null;
                this.InputItem.EndDate = null;
            }

            // The enforcer is rebuilt after the dates change, and HelpText is raised because it
            // depends on HasStartEndDates.
            this.SetupDateRangeEnforcer();
            this.RaisePropertyChanged(() => this.HelpText);
        }
        

        private void SetupDateRangeEnforcer()
        {
            // The previous enforcer is disposed first, so at most one enforcer watches the item's
            // dates.
            _dateRangeEnforcer?.Dispose();
            _dateRangeEnforcer = this.InputItem != null ? new DateRangeEnforcer<Class>(this.InputItem, x => x.StartDate, x => x.EndDate) : null;
            if (_dateRangeEnforcer != null)
            {
                _dateRangeEnforcer.AllowedDays = FenleDor.Data.DaysOfWeek.Weekdays;
                // Only the outer bounds go to the enforcer; MaxStartDate and MinEndDate are
                // exposed for the date pickers alone.
                this._dateRangeEnforcer.MinDate = this.MinStartDate;
                this._dateRangeEnforcer.MaxDate = this.MaxEndDate;
                this._dateRangeEnforcer.MinRangeDays = MIN_DURATION_IN_DAYS;
            }
        }

        DateTime? _minStartDate;
        public DateTime? MinStartDate
        {
            get { return this._minStartDate; }
            private set
            {
                // The equality check skips notifications when the value is unchanged; the setter
                // also raises HasStartEndDatesCommand so bindings to that command re-evaluate.
                if (this.MinStartDate == value) return;
                this._minStartDate = value;
                base.RaisePropertyChanged(() => this.HasStartEndDatesCommand);
                base.RaisePropertyChanged(() => this.MinStartDate);
            }
        }

        DateTime? _maxStartDate;
        public DateTime? MaxStartDate
        {
            get { return this._maxStartDate; }
            private set
            {
                if (this.MaxStartDate == value) return;
                this._maxStartDate = value;
                base.RaisePropertyChanged(() => this.MaxStartDate);
            }
        }

        DateTime? _minEndDate;
        public DateTime? MinEndDate
        {
            get { return this._minEndDate; }
            private set
            {
                if (this.MinEndDate == value) return;
                this._minEndDate = value;
                base.RaisePropertyChanged(() => this.MinEndDate);
            }
        }

        DateTime? _maxEndDate;
        public DateTime? MaxEndDate
        {
            get { return this._maxEndDate; }
            private set
            {
                // Like MinStartDate, this raises HasStartEndDatesCommand as well as itself.
                if (this.MaxEndDate == value) return;
                this._maxEndDate = value;
                this.RaisePropertyChanged(() => this.HasStartEndDatesCommand);
                this.RaisePropertyChanged(() => this.MaxEndDate);
            }
        }

        /// <summary>
        /// Example: a schedule running 1 September to 30 June gives MinStartDate 1 September,
        /// MaxStartDate 29 June, MinEndDate 2 September and MaxEndDate 30 June. A null schedule
        /// clears all four limits.
        /// </summary>
        private void SetStartEndDateRestrictions()
        {
            var schedule = this.EffectiveSchedule;

            this.MinStartDate = schedule?.StartDate;
            this.MaxStartDate = schedule?.EndDate.AddDays(-MIN_DURATION_IN_DAYS);

            this.MinEndDate = schedule?.StartDate.AddDays(MIN_DURATION_IN_DAYS);
            this.MaxEndDate = schedule?.EndDate;

            if (_dateRangeEnforcer != null)
            {
                this._dateRangeEnforcer.MinDate = this.MinStartDate;
                this._dateRangeEnforcer.MaxDate = this.MaxEndDate;
            }
        }

        #region Constructor

        public ClassInputViewModel(IAcademicYearRepository academicYearRepo, IFeatureService featureService, ISubjectRepository subjectRepository)
            : base(academicYearRepo, featureService, subjectRepository)
        {
            // The same service goes to the base, but a copy is kept here for the extended-colour
            // check.
            this._featureService = featureService;
        }

        #endregion

        protected override async Task<Boolean> StartAsync()
        {
            // Awaited before the base start, so SetSelectedColor below matches against the full
            // colour list when the feature is available.
            _canUseExtendedColors = await this._featureService.CanUseFeatureAsync(Feature.ExtendedColors);

            await base.StartAsync();

            this.SetSelectedColor();

            return false;
        }

        protected override async Task<IAcademicSchedule> GetDefaultAcademicSchedule()
        {
            // Only new items get a preselected default schedule; existing items start with none.
            return this.IsNew ? await base.GetDefaultAcademicSchedule() : null;
        }

        protected override async Task<SavingInterceptionResult> OnInputItemSaving(Class item)
        {
            // The class takes the selected schedule when its subject has none, or when the subject
            // has a year but a term is selected. Otherwise the subject's schedule applies and the
            // class's own year/term links are cleared.
            if (item.Subject.Schedule == null || (item.Subject.Schedule is AcademicYear && this.SelectedSchedule is AcademicTerm))
            {
                var term = this.SelectedSchedule as AcademicTerm;
                if (term != null)
                {
                    item.YearGuid = term.YearGuid;
                    item.Year = term.Year;
                    item.TermGuid = term.Guid;
                    item.Term = term;
                }
                else
                {
                    // With no selection the term is cleared, but the year fields keep whatever
                    // value they already had.
                    if (this.SelectedSchedule != null)
                    {
                        item.YearGuid = this.SelectedSchedule.Guid;
                        item.Year = (AcademicYear)this.SelectedSchedule;
                    }

                    item.TermGuid = null;
                    item.Term = null;
                }
            }
            else
            {
                item.YearGuid = null;
                item.Year = null;
                item.TermGuid = null;
                item.Term = null;
            }

            if (item.Type == ClassType.OneOff)
            {
                // Updates skip the holiday check, as does a warning already dismissed earlier in
                // this view model.
                if (this.IsUpdate || _holidayWarningIgnored)
                {
                    return SavingInterceptionResult.Save;
                }

                var holiday = await this.AcademicYearRepo.GetHolidayForDate(item.Date.Value);
                if (holiday != null)
                {
                    // The wording uses "in" for a holiday lasting more than one day and "on" for a
                    // single-day holiday. Cancel aborts the save; Save records the dismissal.
                    if (!(await this.DialogService.ShowCustomAsync(Catalog.GetString(
                        "Date is a holiday"), StringEx.WithArgs(Catalog.GetString(
                        "The date of the class ({0}) occurs {1} {2} ({3})"), item.Date.Value.ToString("D"), Catalog.GetString(holiday.Duration > 1 ? "in" : "on"),
                        holiday.Name, holiday.Dates), "Save", "Cancel")).ChosePositiveAction)
                    {
                        return SavingInterceptionResult.Cancel;
                    }

                    _holidayWarningIgnored = true;
                }
            }
            else
            {
                // The prompt appears only for recurring classes with no schedule selected, and
                // only while the ignore flag in AppState is unset.
                if (this.SelectedSchedule == null && !this.AppState.NoSchedulesPromptIgnored)
                {
                    var anyYears = this.AcademicYears.Any();

                    var message = !anyYears ? "You have not added any academic years yet. An academic year neatly groups all of your classes into your school year and also enables week and day rotation scheduling." : "This class does not have an academic year or term assigned.";

                    // The positive choice always cancels the save; with no years at all it also
                    // opens the academic year input.
                    if ((await this.DialogService.ShowCustomAsync("No academic year/term", message, anyYears ? "Assign One" : "Add One", "Ignore")).ChosePositiveAction)
                    {
                        if (!anyYears)
                        {
                            await this.ShowViewModel<AcademicYearInputViewModel>();
                        }

                        return SavingInterceptionResult.Cancel;
                    }

                    // Stored in AppState, so the prompt stays silenced beyond this view model.
                    this.AppState.NoSchedulesPromptIgnored = true;
                }
            }

            return SavingInterceptionResult.Save;
        }

        protected override bool ValidateInputItem(Class item, out IDictionary<string, string> errors)
        {
            // Only a new item, recognised by its empty Guid, takes the chosen type, which matches
            // the setter allowing type changes only for new items.
            if (item.Guid.IsEmpty())
            {
                item.Type = this.InputClassType;
            }

            item.Purge();

            // One of four validation groups is picked, from recurring versus one-off crossed with
            // teacher versus student.
            var ctx = new FenleDor.Data.Validation.ValidationContext(item, this.IsRecurring ? (this.User.IsTeacher ? Class.RecurringTeacherValidationGroup : Class.RecurringStudentValidationGroup) : (this.User.IsTeacher ? Class.OneOffTeacherValidationGroup : Class.OneOffStudentValidationGroup));
            // Applies only to one-off classes with both times set; the minutes between start and
            // end are compared with Class.MinimumClassLength. Any other case passes.
            ctx.AddCustomValidationCheck("Time", "End time must be 5 or more minutes after the start time", ignored => InputItem.IsOneOff && InputItem.StartTime.HasValue && InputItem.EndTime.HasValue ? (InputItem.EndTime.Value - InputItem.StartTime.Value).TotalMinutes >= Class.MinimumClassLength : true);

            if (!ctx.IsValid())
            {
                errors = ctx.Errors;

                return false;
            }
            // Errors from here on go to ErrorMessage rather than the errors dictionary, which
            // stays null.
            errors = null;
                
            // If both Start/End dates are specified, ensure that they are not the wrong way round.
            if (item.HasStartEndDates)
            {
                if (item.EndDate.Value.IsBefore(item.StartDate.Value))
                {
                    this.ErrorMessage = "Looks like you've got the start and end dates the wrong way round. The start date cannot be after the end date.";
                    return false;
                }

                if (item.EndDate.Value.IsSame(item.StartDate.Value))
                {
                    this.ErrorMessage = "That's a short class! The start and end dates cannot be the same, did you mean to create a one-off class instead?";
                    return false;
                }

                // A class's dates must fall inside its effective schedule; the message names the
                // schedule as a year or a term.
                if (this.EffectiveSchedule != null)
                {
                    if (item.StartDate.Value < this.EffectiveSchedule.StartDate)
                    {
                        this.ErrorMessage = $"The start date of the class ({item.StartDate.Value:D}) cannot be before the start of the class' academic {(this.EffectiveSchedule is AcademicYear ? "Year" : "Term").ToLower()} ({this.EffectiveSchedule.StartDate:D}).";

                        return false;
                    }

                    if (this.EffectiveSchedule.EndDate < item.EndDate.Value)
                    {
                        this.ErrorMessage = $"The end date of the class ({item.EndDate.Value:D}) cannot be after the end of the class' academic {(this.EffectiveSchedule is AcademicYear ? "Year" : "Term").ToLower()} ({this.EffectiveSchedule.EndDate:D}).";

                        return false;
                    }
                }
            }

            return true;
        }

        public override async Task<Class> GetDefaultItemAsync()
        {
            // This is asked before the new item exists, which may be before Start has loaded
            // AppState. Ignore is stored in AppState and also silences the same prompt shown on save.
            var appState = await Mvx.IoCProvider.Resolve<IAppStateManager>().GetStateAsync();

            // The prompt appears only when no academic years exist and the user has not chosen
            // Ignore before.
            if (await this.AcademicYearRepo.Count() == 0 && !appState.NoSchedulesPromptIgnored)
            {
                if ((await this.DialogService.ShowCustomAsync("No academic years", "You have not added any academic years yet. An academic year neatly groups all of your classes into your school year and also enables week and day rotation scheduling.", "Add One", "Ignore")).ChosePositiveAction)
                {
                    await this.ShowViewModel<AcademicYearInputViewModel>();
                }
                else
                {
                    appState.NoSchedulesPromptIgnored = true;
                }
            }

            // Every new item starts recurring, even when the academic year input was opened.
            return new Class { Type = ClassType.Recurring };
        }

        public override String GetConflictErrorMessage(IEnumerable<Class> conflictingItems)
        {
            // The same message is returned whatever conflicting items are passed.
            return "One or more existing classes conflict with the one you're trying to enter.";
        }

        /// <summary>
        /// Set once the user saves past the holiday warning; nothing in this class resets it.
        /// </summary>
        Boolean _holidayWarningIgnored;

        protected override void OnInputItemChanged(Class oldItem, Class newItem)
        {
            // Defaults run before InputClassType is updated, so they use the previous type or the
            // Recurring fallback. If the assignment below changes the type, the interceptor purges
            // and re-defaults the item.
            this.SetInputItemDefaults();

            this.InputClassType = this.InputItem != null ? this.InputItem.Type : ClassType.Recurring;

            this.SetSelectedColor();

            base.OnInputItemChanged(oldItem, newItem);
        }

        private void SetInputItemDefaults()
        {
            // Only a one-off class reads the user's settings; the user may still be loading.
            if (this.InputItem == null || (this.User == null && this.InputClassType == ClassType.OneOff)) return;

            var isNew = this.IsNew;
            var settings = this.User?.Settings;
            
            if (this.InputClassType == ClassType.OneOff)
            {
                // A one-off class has no date range, so the date enforcer is dropped.
                _dateRangeEnforcer?.Dispose();
                _dateRangeEnforcer = null;

                if (isNew)
                {
                    this.InputItem.Date = DateTimeEx.Today;

                    var startTime = settings.DefaultStartTime;

                    this.InputItem.StartTime = startTime;
                    // Example: a default start time of 09:00 and a default duration of 60 minutes
                    // give an end time of 10:00.
                    this.InputItem.EndTime = startTime.Add(TimeSpan.FromMinutes(settings.DefaultDuration));
                }

                // Created once and bound to the item current at that moment; later calls leave it
                // as it is.
                if (_timeRangeEnforcer == null)
                    _timeRangeEnforcer = new TimeRangeEnforcer<Class>(this.InputItem, x => x.StartTime, x => x.EndTime);
            }
            else
            {
                _timeRangeEnforcer?.Dispose();
                _timeRangeEnforcer = null;

                if (isNew)
                {
                    // A new recurring class gets an empty Times collection for the time commands
                    // to fill.
                    this.InputItem.Times = new System.Collections.ObjectModel.ObservableCollection<ClassTime>();
                }

                this.SetupDateRangeEnforcer();
            }
        }

        protected override void OnInputItemPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            base.OnInputItemPropertyChanged(sender, e);

            if (e.PropertyName == "Subject")
            {
                // Raising EffectiveSchedule passes through InterceptRaisePropertyChanged, which
                // recomputes the date limits and HelpText.
                this.RaisePropertyChanged(() => this.EffectiveSchedule);
            }
            else if (e.PropertyName.In("StartDate", "EndDate"))
            {
                this.RaisePropertyChanged(() => this.HelpText);
            }
            else if (e.PropertyName == "Color" && this.InputItem != null)
            {
                this.SetSelectedColor();
                this.SetColor();
            }
        }

        protected override Task<Color?> GetColor()
        {
            // Teachers see the class's ActualColor, other users see the subject's colour; without
            // a subject the result is null.
            var user = User.Current;
            var classItem = this.InputItem;

            Color? color = null;

            if (classItem?.Subject != null)
            {
                color = UserColors.GetColor(user.IsTeacher ? classItem.ActualColor : classItem.Subject.Color, this._canUseExtendedColors).Color;
            }


            // The colour is computed synchronously and wrapped in a completed task.
            return Task.FromResult(color);
        }

        protected override MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs e)
        {
            // On a type change the item is purged of fields from the old type before defaults and
            // enforcers for the new type are applied.
            if (e.PropertyName == nameof(this.InputClassType) && this.InputItem != null)
            {
                this.InputItem.Purge();
                this.SetInputItemDefaults();

                this.RaisePropertyChanged(() => this.HelpText);
            }
            else if (e.PropertyName == nameof(this.SelectedSchedule))
            {
                // The raise re-enters this method for EffectiveSchedule, which chains the date
                // limits and help text.
                this.RaisePropertyChanged(() => this.EffectiveSchedule);
            }
            else if (e.PropertyName == nameof(this.EffectiveSchedule))
            {
                this.SetStartEndDateRestrictions();
                this.RaisePropertyChanged(() => this.HelpText);
            }

            return base.InterceptRaisePropertyChanged(e);
        }
    }
}
