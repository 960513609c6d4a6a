/*
 * Backs the screen for a single class: its title and subtitle, a summary of its recurring times,
 * location and teacher, one chosen occurrence with that occurrence's tasks, the students who have
 * joined it, and leave, edit and delete actions. Init stores the navigation object. StartAsync
 * runs after the base class has loaded Item and turns the class plus the nav object's date and
 * time into ScheduledItem. Setting ScheduledItem clears and reloads the task lists. OnItemChanged
 * checks the class and then fills the display text, the schedule summary and the student list.
 * Messenger messages for tasks and classes refresh the tasks or rebuild the occurrence.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using FenleDor.Data;
using FenleDor.Data.Schools;
using FenleDor.Data.UI;
using FenleDor.Diagnostics;
using FenleDor.Extensions;
using FenleDor.Globalization;
using FenleDor.Messaging;
using FenleDor.ObjectModel;
using FenleDor.Scheduling;
using FenleDor.UI.Extensions;
using FenleDor.UI.Helpers;
using FenleDor.UI.Services;
using FenleDor.UI.Utilities;
using FenleDor.Utility;
using DateTimeRange = FenleDor.Scheduling.DateTimeRange;

using Class = FenleDor.Data.Class;
using Task = FenleDor.Data.Task;

namespace FenleDor.UI.ViewModels.View;

/// <summary>
/// StartAsync is where the navigation entry gets its name, either "Scheduled Class" or "Class".
/// </summary>
[Screen(NameSetByViewModel = true)]
public class ClassViewModel : EntityViewModel<Class>
{
    #region Nav Objects

    /// <summary>
    /// StartAsync only builds an occurrence from this when Date is not the default value and
    /// TimeGuid is not empty. Otherwise a recurring class is shown with no occurrence.
    /// </summary>
    public class ScheduledNavObject : EntityViewModel<Class>.NavObject
    {
        public Guid TimeGuid { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// A read-only summary of a recurring class's times, computed once in the constructor. Passing
    /// a one-off class to the constructor throws.
    /// </summary>
    public class ClassScheduleViewModel
    {
        /// <summary>
        /// Times listed under one heading. Key is the rotation week number, and 0 covers both
        /// weekly times and timetables that do not rotate.
        /// </summary>
        public class ClassTimeGroup
        {
            public object Key { get; }

            public string Name { get; }

            public Color Color { get; }

            public List<ClassTimeViewModel> Times { get; } = new List<ClassTimeViewModel>();

            /// <summary>
            /// The params array lets the schedule constructor create a group with its first time
            /// already in it. Later times are added through Times.
            /// </summary>
            public ClassTimeGroup(object key, string name, Color color, params ClassTimeViewModel[] classTimeVms)
            {
                this.Key = key;
                this.Name = name;
                this.Color = color;
                this.Times.AddRange(classTimeVms);
            }
        }

        public class ClassTimeViewModel
        {
            public MultiLengthText OccurrenceText { get; set; }
            public string Time { get; set; }
            public string Location { get; set; }
            public bool ShowLocation { get; set; }
            public string TeacherName { get; set; }
            public bool ShowTeacher { get; set; }

            /// <summary>
            /// A location or teacher set on the time itself overrides the class-level values passed
            /// in. ShowLocation and ShowTeacher are left false here and are set by the schedule
            /// constructor once every time has been seen.
            /// </summary>
            public ClassTimeViewModel(ClassTime time, string location, string teacherName, FenleDor.Data.Settings.TimetableSettings? tSettings = null)
            {
                // Only the full text is computed here. The alternate and short forms are passed as
                // delegates rather than built now.
                this.OccurrenceText = new MultiLengthText(
                    time.GetOccurrenceText(tSettings),
                    () => time.GetOccurrenceText(tSettings, DateComponentNaming.Alternate),
                    () => time.GetOccurrenceText(tSettings, DateComponentNaming.Short)
                );

                this.Time = time.Time;

                // Only a null value falls back to the class value. An empty string on the time is
                // kept as it is.
                this.Location = time.Location ?? location;
                this.TeacherName = time.TeacherName ?? teacherName;
            }
        }

        /// <summary>
        /// Set only when no differing location was found; otherwise it stays null.
        /// </summary>
        public string Location { get; }
        public bool HasMultipleLocations { get; }
        public bool HasMultipleTeachers { get; }
        public string TeacherName { get; }

        public List<ClassTimeGroup> GroupedTimes { get; }
        public List<ClassTimeViewModel> Times { get; }
        public string StartEndDateText { get; }

        /// <summary>
        /// Walks the sorted times once. During that pass it detects differing locations and
        /// teachers, builds one view model per time and groups those view models by rotation week.
        /// </summary>
        public ClassScheduleViewModel(Class cls, bool extendedColors, FenleDor.Data.Settings.TimetableSettings? tSettings = null)
        {
            Check.NotNull(cls, nameof(cls));

            if (cls.IsOneOff)
            {
                throw new NotSupportedException("One-off classes do not have a schedule and therefore cannot be used by ClassScheduleViewModel");
            }

            // The schedule may be a term, in which case its year is used, or a year itself. A null
            // schedule gives a null year.
            var year = (cls.ActualSchedule as AcademicTerm)?.Year ?? (AcademicYear)cls.ActualSchedule;

            // With no year the timetable counts as non-rotating, so every time falls into group 0
            // and that group's name is null.
            var isWeekRotation = year?.Scheduling.IsWeekRotation ?? false;

            var location = cls.Location;
            var teacherName = cls.TeacherName;
            var times = cls.Times.ToList();

            var timeVms = new List<ClassTimeViewModel>();
            var groupedTimes = new Dictionary<int, ClassTimeGroup>();

            // Sorting first means that both Times and each group's list follow ClassTime.Compare
            // order.
            times.Sort((a, b) => ClassTime.Compare(a, b, detectDuplicates: true));

            foreach (var t in times)
            {
                // The first non-null location becomes the reference. A later time with a non-empty
                // location that differs from it under ordinal, case-sensitive comparison sets the
                // flag. For example, with a null class location and times in "A" then "B", the
                // reference becomes "A" and "B" sets HasMultipleLocations.
                if (location == null)
                {
                    location = t.Location;
                }
                else if (!string.IsNullOrEmpty(t.Location) && !location.Equals(t.Location))
                {
                    this.HasMultipleLocations = true;
                }

                // Works like the location check, except that an empty class teacher name is also
                // replaced by the first time's teacher name.
                if (string.IsNullOrEmpty(teacherName))
                {
                    teacherName = t.TeacherName;
                }
                else if (!string.IsNullOrEmpty(t.TeacherName) && !t.TeacherName.Equals(teacherName))
                {
                    this.HasMultipleTeachers = true;
                }

                // The class's own location and teacher are passed here, not the running locals. So
                // a time with neither of its own shows the class value, which may be null.
                var timeVm = new ClassTimeViewModel(t, cls.Location, cls.TeacherName, tSettings);

                // The result is null when the timetable does not rotate, and otherwise the time's
                // rotation week, with null counted as 0. Both cases share key 0, but the group
                // name tells them apart: a null name for no rotation, "Weekly" for week 0, and
                // "Week N" (or a letter, if the user's settings say so) for week N.
                int? rotationWeek = isWeekRotation ? (t.RotationWeek ?? 0) : null;

                var rotationWeekNum = rotationWeek ?? 0;

                if (!groupedTimes.TryGetValue(rotationWeekNum, out var group))
                {
                    groupedTimes[rotationWeekNum] = new ClassTimeGroup(
                        rotationWeekNum,
                        rotationWeek == null ? null
                            : rotationWeek == 0 ? Mvx.IoCProvider.Resolve<ICatalog>().GetString("Weekly")
                            : Mvx.IoCProvider.Resolve<ICatalog>().GetString("Week {0}", User.Current.Settings.IsRotationScheduleLettered ? Humanize.NumberToLetter(rotationWeek.Value) : rotationWeek.ToString()),
                        UserColors.GetColor(cls.GetColor(User.Current), extendedColors).Color,
                        timeVm
                    );
                }
                else
                {
                    group.Times.Add(timeVm);
                }

                timeVms.Add(timeVm);
            }

            // When no second location was found, this holds the first location seen, which may be
            // null.
            if (!this.HasMultipleLocations)
            {
                this.Location = location;
            }

            // Both flags are applied only after the loop, because a difference may show up only at
            // the last time.
            timeVms.Apply(t => t.ShowLocation = HasMultipleLocations);
            timeVms.Apply(t => t.ShowTeacher = HasMultipleTeachers);
            
            this.GroupedTimes = groupedTimes.Values.ToList();
            this.Times = timeVms;
            // This prefers the linked teacher's full name. The loop's local teacherName only feeds
            // HasMultipleTeachers.
            this.TeacherName = cls.Teacher?.FullName ?? cls.TeacherName;

            // The effective dates are assumed present whenever HasStartEndDates is true; otherwise
            // StartEndDateText stays null.
            if (cls.HasStartEndDates)
            {
                this.StartEndDateText = new DateTimeRange(cls.EffectiveStartDate!.Value, cls.EffectiveEndDate!.Value).ToString();
            }
        }
    }

    #endregion

    #region Ctor & Overrides

    private readonly IClassRepository _classRepository;
    private readonly ITaskRepository _taskRepository;

    public ClassViewModel(IClassRepository classRepository, ITaskRepository taskRepository, IFeatureService featureService)
        : base(classRepository, featureService)
    {
        _classRepository = classRepository;
        _taskRepository = taskRepository;
    }

    /// <summary>
    /// Set by Init. StartAsync dereferences it for recurring classes, so Init must run before
    /// StartAsync in that case.
    /// </summary>
    private ScheduledNavObject? _navObject;

    public void Init(ScheduledNavObject navObject)
    {
        _navObject = navObject;
    }

    protected override async Task<bool> StartAsync()
    {
        // A false result from the base start, presumably because no class was loaded, stops
        // everything here, including naming the screen.
        if (!await base.StartAsync())
            return false;

        var item = this.Item;

        // A one-off class has only one occurrence, so it is scheduled whatever the nav object
        // holds.
        if (item.IsOneOff)
        {
            this.ScheduledItem = ScheduledClass.FromClass(item);
        }
        else if (_navObject!.Date != default(DateTime) && !_navObject.TimeGuid.IsEmpty())
        {
            item.SortTimes();

            // SingleOrDefault throws if two times share the GUID. An unknown GUID leaves
            // ScheduledItem null, and the class is then shown without an occurrence.
            var time = item.Times.SingleOrDefault(x => x.Guid == _navObject.TimeGuid);

            if (time != null)
            {
                this.ScheduledItem = new ScheduledClass(item, time, _navObject.Date);
            }
        }

        // A failure to name the entry is reported as fatal, but StartAsync still returns true.
        try
        {
            this.NavigationEntry?.SetName(this.IsScheduled ? "Scheduled Class" : "Class");
        }
        catch (Exception e)
        {
            Mvx.IoCProvider!.Resolve<IBugReporter>().Send(e, fatal: true);
        }

        return true;
    }

    protected override void OnItemChanged(Class? oldItem, Class? newItem)
    {
        base.OnItemChanged(oldItem, newItem);

        // A term without a year throws before any display state changes. ClassScheduleViewModel
        // looks up the year through the term, so this catches the case early.
        if (newItem?.ActualSchedule is AcademicTerm term && term.Year == null)
        {
            throw new InvalidOperationException($"{nameof(Class)} ({newItem.Guid}) with {nameof(AcademicTerm)} as {nameof(newItem.ActualSchedule)} has a null year.");
        }

        this.OnItemChangedCore(oldItem, newItem);
    }

    /// <summary>
    /// Because it is async void, OnItemChanged returns at the first real await. Title, SubTitle,
    /// Location, TeacherName and IsReadOnly are set before that point, while CanLeave,
    /// ClassSchedule and the students may arrive later. A null class clears only the title and
    /// subtitle.
    /// </summary>
    protected async void OnItemChangedCore(Class? oldItem, Class? newItem)
    {
        if (newItem == null)
        {
            this.Title = null;
            this.SubTitle = null;

            return;
        }

        // For example, subject "Maths" with module "Algebra" gives "Maths: Algebra Class", and
        // with no module gives "Maths Class". Only the word "Class" goes through the catalog.
        this.Title = newItem.Subject!.Name + (!string.IsNullOrWhiteSpace(newItem.Module) ? ": " + newItem.Module : string.Empty) + " " + Catalog.GetString("Class");
        this.SubTitle = this.ScheduleText;
        this.Location = newItem.Location;
        this.TeacherName = newItem.TeacherName;

        var currentUser = User.Current!;

        this.IsReadOnly = this.Item!.IsFromSchool && !currentUser.IsTeacher;
        // The feature check is awaited only for classes that came from a school, because &&
        // short-circuits.
        this.CanLeave = this.Item.IsFromSchool && await this.FeatureService.CanUseFeatureAsync(Feature.TeacherClasses);

        if (!this.Item.IsOneOff)
        {
            var schedule = this.Item.ActualSchedule;

            DateTime startDate, endDate;
            // With neither its own dates nor a schedule, the class has no range to show.
            if (!this.Item.HasStartEndDates && schedule == null)
            {
                this.ClassScheduleText = "In timetable indefinitely";
            }
            else
            {
                if (this.Item.HasStartEndDates)
                {
                    startDate = this.Item.StartDate!.Value;
                    endDate = this.Item.EndDate!.Value;
                }
                else if (schedule != null)
                {
                    startDate = schedule.StartDate;
                    endDate = schedule.EndDate;
                }
                else
                {
                    return;
                }

                // This statement is designed to clip the start & end dates to the actual schedule,
                // which may or may not be the case.
                if (this.Item.HasStartEndDates && schedule != null)
                {
                    // This takes the earlier of the two starts and the earlier of the two ends.
                    // For example, a class running from day 10 to day 200 in a schedule running
                    // from day 1 to day 220 gives day 1 to day 200.
                    startDate = this.Item.StartDate > schedule.StartDate ? schedule.StartDate : this.Item.StartDate!.Value;
                    endDate = this.Item.EndDate > schedule.EndDate ? schedule.EndDate : this.Item.EndDate!.Value;
                }

                // The "D" format is the current culture's long date pattern.
                this.ClassScheduleText = $"In timetable from {startDate:D} - {endDate:D}";
            }

            var @class = this.Item;
            var canUseExtColors = this.CanUseExtendedColors;
            var timetableSettings = await FenleDor.Data.Settings.TimetableSettings.Get(Mvx.IoCProvider!.Resolve<FenleDor.Data.Store.ISingletonDataStore>(), true);

            // Built only for recurring classes, which matches the constructor's rule against
            // one-off classes.
            this.ClassSchedule = new ClassScheduleViewModel(@class, canUseExtColors, timetableSettings);
        }

        // When the loaded class is not null, loading students comes last, after the awaits above
        // have finished.
        this.SetStudents();
    }

    /// <summary>
    /// Async void, started by the ScheduledItem setter. It clears the existing task collections in
    /// place first, so a cleared occurrence leaves empty lists. UpdateTasksAsync then swaps in new
    /// collections.
    /// </summary>
    protected async void OnScheduledItemChanged(ScheduledClass? oldItem, ScheduledClass? newItem)
    {
        this.TasksForClass.Clear();
        this.OverdueTasksForSubject.Clear();

        // This drives ShowOverdueTasks through the IsScheduled setter.
        this.IsScheduled = newItem != null;

        if (newItem == null)
            return;

        this.Instance = $"{newItem.Time} {newItem.Date.ToContextualDateString()}";
        // The occurrence's location and teacher replace the class-level values set in
        // OnItemChangedCore.
        this.Location = newItem.Location;
        this.TeacherName = newItem.TeacherName;

        await this.UpdateTasksAsync();
    }

    /// <summary>
    /// Teachers see the class's own colour and everyone else sees the subject's colour. With no
    /// class or no subject the result is null. The value is computed synchronously and wrapped in a
    /// completed task.
    /// </summary>
    protected override Task<System.Drawing.Color?> GetColor()
    {
        var user = User.Current!;

        System.Drawing.Color? timetableColor = null;

        if (this.Item?.Subject != null)
        {
            timetableColor = FenleDor.Data.UI.UserColors.GetColor(user.IsTeacher ? this.Item.ActualColor : this.Item.Subject.Color, this.CanUseExtendedColors).Color;
        }

        return System.Threading.Tasks.Task.FromResult(timetableColor);
    }

    #endregion

    #region Properties

    private string? _title;
    public override string? Title
    {
        get => _title;
        protected set
        {
            // Ordinal equality, which covers null to null, skips raising a notification when the
            // text has not changed. The other string properties below follow the same pattern.
            if (String.Equals(_title, value, StringComparison.Ordinal))
                return;

            _title = value;

            this.RaisePropertyChanged(() => Title);
        }
    }

    private string? _subTitle;
    public override string? SubTitle
    {
        get => _subTitle;
        protected set
        {
            if (String.Equals(_subTitle, value, StringComparison.Ordinal))
                return;

            _subTitle = value;

            this.RaisePropertyChanged(() => SubTitle);
        }
    }

    private bool _isReadOnly;
    /// <summary>
    /// True if the user is a student and the class came from a school.
    /// </summary>
    public bool IsReadOnly
    {
        get => _isReadOnly;
        private set
        {
            if (_isReadOnly == value)
                return;

            _isReadOnly = value;

            this.RaisePropertyChanged(() => IsReadOnly);
        }
    }

    /// <summary>
    /// Taken from the class's own schedule, which may be a term or a year.
    /// </summary>
    public override IAcademicSchedule? EffectiveSchedule
    {
        get { return this.Item?.ActualSchedule; }
    }

    private string? _instance;
    public string? Instance
    {
        get => _instance;
        private set
        {
            if (String.Equals(_instance, value, StringComparison.Ordinal))
                return;

            _instance = value;

            this.RaisePropertyChanged(() => Instance);
        }
    }

    private string? _location;
    public string? Location
    {
        get => _location;
        private set
        {
            if (String.Equals(_location, value, StringComparison.Ordinal))
                return;

            _location = value;

            this.RaisePropertyChanged(() => Location);
        }
    }

    private string? _teacherName;
    public string? TeacherName
    {
        get => _teacherName;
        private set
        {
            if (String.Equals(_teacherName, value, StringComparison.Ordinal))
                return;

            _teacherName = value;

            this.RaisePropertyChanged(() => TeacherName);
        }
    }

    private ScheduledClass? _scheduledItem;
    public ScheduledClass? ScheduledItem
    {
        get => _scheduledItem;
        private set
        {
            // The old value is captured before SetProperty overwrites it. OnScheduledItemChanged
            // runs only when SetProperty reports an actual change.
            var oldItem = this._scheduledItem;

            if (SetProperty(ref _scheduledItem, value))
            {
                this.OnScheduledItemChanged(oldItem, value);
            }
        }
    }

    /// <summary>
    /// Kept ordered by due date. UpdateTasksAsync replaces the whole collection rather than adding
    /// to it.
    /// </summary>
    private SortedObservableCollection<Task> _tasksForClass = new SortedObservableCollection<Task>(x => x.DueDate);
    public SortedObservableCollection<Task> TasksForClass
    {
        get => _tasksForClass;
        private set
        {
            if (Equals(this.TasksForClass, value))
                return;

            _tasksForClass = value;

            this.RaisePropertyChanged(() => TasksForClass);
        }
    }

    private SortedObservableCollection<Task> _overdueTasksForSubject = new SortedObservableCollection<Task>(x => x.DueDate);
    public SortedObservableCollection<Task> OverdueTasksForSubject
    {
        get => _overdueTasksForSubject;
        private set
        {
            if (Equals(this.OverdueTasksForSubject, value))
                return;

            _overdueTasksForSubject = value;

            // ShowOverdueTasks depends on this collection, so it is raised as well.
            this.RaisePropertyChanged(() => ShowOverdueTasks);
            this.RaisePropertyChanged(() => OverdueTasksForSubject);
        }
    }

    private string? _classScheduleText;
    /// <summary>
    /// The text to display when the class is saved as a recurring
    /// class.
    /// </summary>
    [Obsolete("Use StartEndDateText")]
    public string? ClassScheduleText
    {
        get { return this._classScheduleText; }
        private set
        {
            if (string.Equals(this._classScheduleText, value, StringComparison.Ordinal))
                return;

            this._classScheduleText = value;

            this.RaisePropertyChanged(() => this.ClassScheduleText);
        }
    }

    private bool _isScheduled;
    /// <summary>
    /// True if a scheduled occurrence of the class is being shown.
    /// </summary>
    public bool IsScheduled
    {
        get => _isScheduled;
        private set
        {
            if (_isScheduled == value)
                return;

            _isScheduled = value;

            this.RaisePropertyChanged(() => ShowOverdueTasks);
            this.RaisePropertyChanged(() => IsScheduled);
        }
    }

    /// <summary>
    ///     True if the class is scheduled and there are overdue tasks for the subject.
    /// </summary>
    public bool ShowOverdueTasks
    {
        // Raised from the IsScheduled and OverdueTasksForSubject setters and from
        // UpdateTasksAsync, because nothing in the getter notifies on its own.
        get { return IsScheduled && OverdueTasksForSubject.Any(); }
    }

    private ClassScheduleViewModel? _classSchedule;
    public ClassScheduleViewModel? ClassSchedule
    {
        get => _classSchedule;
        private set
        {
            if (Equals(this._classSchedule, value))
                return;

            _classSchedule = value;

            this.RaisePropertyChanged(() => ClassSchedule);
        }
    }

    private bool _canLeave;
    public bool CanLeave
    {
        get => _canLeave;
        private set
        {
            if (_canLeave == value)
                return;

            _canLeave = value;

            this.RaisePropertyChanged(() => CanLeave);
        }
    }

    private bool _isLeaving;
    public bool IsLeaving
    {
        get => _isLeaving;
        private set
        {
            if (_isLeaving == value)
                return;

            _isLeaving = value;

            this.RaisePropertyChanged(() => IsLeaving);
        }
    }

    private MvxCommand? _leaveCommand;
    public ICommand LeaveCommand
    {
        // The backing field is passed by reference to Command.Create.
        get { return Command.Create(ref _leaveCommand, this.Leave); }
    }

    private MvxCommand? _leaveWithConfirmationCommand;
    public ICommand LeaveWithConfirmationCommand
    {
        get { return Command.Create(ref _leaveWithConfirmationCommand, this.LeaveWithConfirmation); }
    }

    /// <summary>
    /// IsLeaving stays true from the start of the request until the finally block, even on failure.
    /// The screen closes before the Deleted message is published. Errors that look like
    /// connectivity problems get an offline dialog and no bug report; any other error gets a
    /// generic dialog and is reported.
    /// </summary>
    private async void Leave()
    {
        var item = this.Item;

        if (item == null)
            return;

        this.IsLeaving = true;

        try
        {
            // A ClassRepository created here performs the leave, not the injected repository, and
            // it is disposed once the call finishes.
            using (var classRepo = new ClassRepository())
            {
                await classRepo.Leave(item);
            }

            await this.NavigationService.Close(this);

            this.Messenger.Publish(new EntityEventMessage<Class>(this, item, ItemAction.Deleted));
        }
        catch (Exception e)
        {
            if (e.IsTransientWebException() || !this.IsOnline)
            {
                this.DialogService.ShowDismissible("Looks like you're offline", "Sorry, you must be online to join or leave classes. Please check your internet connection and try again.");
            }
            else
            {
                this.DialogService.ShowDismissible("Sorry, we couldn't complete that request", "An unhandled error occured, sorry about that. Please try again in a few moments.");

                Mvx.IoCProvider!.Resolve<IBugReporter>().Send(e);
            }
        }
        finally
        {
            this.IsLeaving = false;
        }
    }

    private void LeaveWithConfirmation()
    {
        // Only the "Leave" action calls Leave. "Cancel" has no handler.
        this.DialogService.ShowCustom("Leave class?", "You will no longer see this class in your timetable.",
            new CustomDialogAction("Leave", this.Leave),
            new CustomDialogAction("Cancel")
        );
    }

    private bool _studentsCanJoinClass;
    public bool StudentsCanJoinClass
    {
        get => _studentsCanJoinClass;
        private set
        {
            if (_studentsCanJoinClass == value)
                return;

            _studentsCanJoinClass = value;

            this.RaisePropertyChanged(() => StudentsCanJoinClass);
        }
    }

    private bool _studentsHasErrored;
    public bool StudentsHasErrored
    {
        get => _studentsHasErrored;
        private set
        {
            if (_studentsHasErrored == value)
                return;

            _studentsHasErrored = value;

            this.RaisePropertyChanged(() => StudentsHasErrored);
        }
    }

    private bool _studentsIsBusy;
    public bool StudentsIsBusy
    {
        get => _studentsIsBusy;
        private set
        {
            if (_studentsIsBusy == value)
                return;

            _studentsIsBusy = value;

            this.RaisePropertyChanged(() => StudentsIsBusy);
        }
    }

    private ObservableCollection<Student>? _students;
    /// <summary>
    /// All joined students
    /// </summary>
    public ObservableCollection<Student>? Students
    {
        get => _students;
        private set
        {
            if (Equals(this.Students, value))
                return;

            this.SetProperty(ref _students, value);
        }
    }

    private string? _studentsText;
    public string? StudentsText
    {
        get => _studentsText;
        private set
        {
            if (String.Equals(_studentsText, value, StringComparison.Ordinal))
                return;

            this.SetProperty(ref _studentsText, value);
        }
    }

    public bool HasStudents
    {
        get { return _students != null && _students.Count > 0; }
    }

    private MvxCommand? _setStudentsCommand;
    public ICommand SetStudentsCommand
    {
        get { return _setStudentsCommand ?? (_setStudentsCommand = new MvxCommand(this.SetStudents)); }
    }

    private CancellationTokenSource? _studentsCancellationTokenSource;

    private async void SetStudents()
    {
        this.StudentsHasErrored = false;
        // Students are loaded only for teachers whose school has class sharing enabled. For
        // everyone else the method stops here, leaving Students and StudentsText as they were.
        this.StudentsCanJoinClass = this.User.IsTeacher && this.User.School!.ClassSharingEnabled;

        if (!this.StudentsCanJoinClass)
            return;

        if (this.Item == null)
        {
            this.Students = new ObservableCollection<Student>();
            return;
        }

        if (this.IsOnline)
        {
            this.StudentsIsBusy = true;
            this.StudentsText = "Loading...";

            try
            {
                // The previous request's token is cancelled before a new one is made, so only the
                // latest call keeps a live token.
                if (_studentsCancellationTokenSource != null)
                {
                    _studentsCancellationTokenSource.Cancel();
                    _studentsCancellationTokenSource = null;
                }

                _studentsCancellationTokenSource = new CancellationTokenSource();

                // The continuation handles the result. Awaiting ContinueWith lets the finally
                // block clear StudentsIsBusy once the continuation has run.
                await _classRepository.GetStudentsAsync(this.Item, _studentsCancellationTokenSource.Token)
                    .ContinueWith(async task =>
                    {
                        // On failure only the first inner exception is examined. Offline-looking
                        // failures return early without a bug report; any other failure shows a
                        // generic retry message and is reported.
                        if (task.IsFaulted)
                        {
                            var exception = task.Exception!.InnerExceptions.FirstOrDefault();

                            this.StudentsHasErrored = true;

                            if (exception != null)
                            {
                                if (exception.IsTransientWebException() || !this.IsOnline)
                                {
                                    this.StudentsText = "Offline. Tap to retry.";
                                    return;
                                }
                            }

                            this.StudentsText = "An error occurred. Tap to retry.";
                            Mvx.IoCProvider!.Resolve<IBugReporter>().Send(exception);

                        }
                        else if (task.IsCompleted)
                        {
                            this.Students = (await task).ToObservableCollection();
                            // The format provider chooses the singular or plural word by count: 1
                            // gives "1 student joined" and 3 gives "3 students joined".
                            this.StudentsText = string.Format(new PluralFormatProvider(true), "{0:student;students} joined", this.Students.Count);
                        }
                    });
            }
            finally
            {
                this.StudentsIsBusy = false;
            }
        }
        else
        {
            // When offline no request is sent at all, and StudentsIsBusy is left untouched.
            this.StudentsText = "Offline. Tap to retry.";
        }
    }

    public void CancelPendingRequests()
    {
        // Cancels whatever student request is outstanding. The token source is kept, and the next
        // SetStudents call replaces it.
        _studentsCancellationTokenSource?.Cancel();
    }

    #endregion

    #region Edit

    protected override async System.Threading.Tasks.Task Edit(Class item)
    {
        // Non-scheduled views and one-off classes edit straight away. Editing from a recurring
        // occurrence asks first, because the edit changes every occurrence.
        if (this.ScheduledItem == null || this.Item!.Type == ClassType.OneOff)
        {
            await base.Edit(item);
            return;
        }

        var result = await DialogService.RequestConfirmationAsync("Are you sure?", "Editing this class will modify all occurrences.");

        if (result.DidConfirm)
        {
            await base.Edit(item);
        }
    }

    #endregion

    #region Delete

    protected override async System.Threading.Tasks.Task DeleteWithConfirmation()
    {
        // Non-scheduled views use the base confirmation. A scheduled occurrence gets its own
        // wording and then calls Delete directly.
        if (this.ScheduledItem == null)
        {
            await base.DeleteWithConfirmation();
            return;
        }

        // No need to check for a scheduled item when one-off as the alert box will say "delete all future classes" when in scheduler mode
        var result = await DialogService.RequestConfirmationAsync("Are you sure?", "You are about to delete all occurrences for this class.");

        if (result.DidConfirm)
        {
            await this.Delete();
        }
    }

    #endregion

    #region Messaging

    protected override void SubscribeToMessages(IMvxMessenger messenger)
    {
        base.SubscribeToMessages(messenger);

        // Task messages are handled on the main thread, so OnMessage can read the task collections
        // there.
        this.On<EntityEventMessage<Task>>(this.OnMessage, Thread.MainThread);
    }

    /// <summary>
    /// Listens for changes to <see cref="Task"/>s.
    /// </summary>
    private async void OnMessage(EntityEventMessage<Task> message)
    {
        // Refreshes the tasks when the changed task belongs to this class's subject, or when it is
        // already in either list. The second case lets a task that moved to another subject drop
        // out.
        var task = message.Entity;
        var classItem = this.Item;

        var currentTasks = TasksForClass;
        var currentOverdueTasks = OverdueTasksForSubject;

        if (task == null || classItem == null)
            return;

        if (task.SubjectGuid == classItem.SubjectGuid ||
            (currentTasks?.Any(x => x.Guid == task.Guid) ?? false) ||
            (currentOverdueTasks?.Any(x => x.Guid == task.Guid) ?? false))
        {
            await UpdateTasksAsync();
        }
    }

    protected override async System.Threading.Tasks.Task OnMessageAsync(EntityEventMessage<Class> message)
    {
        await base.OnMessageAsync(message);

        // Only updates to this same class, matched by GUID, are handled here, and only when an
        // occurrence is shown.
        if (message.Action != ItemAction.Updated)
            return;

        var cls = message.Entity;

        if (cls != null && this.Item != null && message.Entity.Guid == this.Item.Guid)
        {
            var scheduledItem = this.ScheduledItem;

            if (scheduledItem != null)
            {
                // A one-off class is simply rebuilt from the updated class.
                if (cls.IsOneOff)
                {
                    this.ScheduledItem = ScheduledClass.FromClass(cls);
                    return;
                }

                var classTimeGuid = scheduledItem.ClassTime.Guid;

                // If the occurrence's time was removed from the class, the screen falls back to
                // showing the class without an occurrence.
                if (cls.Times.FirstOrDefault(x => x.Guid == classTimeGuid) == null)
                {
                    this.ScheduledItem = null;
                    return;
                }

                // Otherwise the occurrence is looked up again on the same date, matching by class
                // GUID and time GUID. If that date no longer has a matching entry, ScheduledItem
                // becomes null. The cast to ScheduledClass is reached only for class entries,
                // because && short-circuits.
                var agendaEntries = await Mvx.IoCProvider!.Resolve<IAgendaScheduler>().GetForDateAsync(scheduledItem.Date);

                this.ScheduledItem = (agendaEntries.FirstOrDefault(x => x.IsClass && x.BaseGuid == cls.Guid && classTimeGuid == ((ScheduledClass)x.Base).ClassTime.Guid)?.Base as ScheduledClass);
            }
        }
    }

    #endregion

    #region Tasks

    private async System.Threading.Tasks.Task UpdateTasksAsync()
    {
        // Does nothing without an occurrence, so the collections keep whatever
        // OnScheduledItemChanged left in them.
        if (this.ScheduledItem != null)
        {
            var tasks = await _taskRepository.GetForScheduledClassAsync(this.ScheduledItem, true);

            // The results are split on IsOverdue into two new collections, each sorted by due
            // date. They are built off the main thread and assigned on it.
            var tasksForClass = tasks.Where(x => !x.IsOverdue).ToSortedObservableCollection(x => x.DueDate);
            var overdueTasksForClass = tasks.Where(x => x.IsOverdue).ToSortedObservableCollection(x => x.DueDate);

            this.InvokeOnMainThread(() =>
            {
                TasksForClass = tasksForClass;
                OverdueTasksForSubject = overdueTasksForClass;

                this.RaisePropertyChanged(() => ShowOverdueTasks);
            }, true);
        }
    }

    #endregion
}
