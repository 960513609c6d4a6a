/*
 * Drives a dashboard screen with four sections: today's agenda with a live timeline, the next
 * scheduled day, upcoming incomplete tasks, and upcoming exams. Invalidate sets the current date,
 * reads feature flags and dashboard settings, and then runs the four Retrieve methods
 * concurrently. Each Retrieve method loads its data from the agenda scheduler or a repository,
 * builds dial data, and assigns bindable properties on the main thread. BeginUIUpdate recomputes
 * the timeline from the sorted entries on every minute timer message, and falls back to a full
 * Invalidate once the date has changed. Entity, settings and sync messages are turned into
 * ChangeResult flags, and UpdateFromChangeResult runs guarded reloads of only the flagged
 * sections. Invalidate must run before any retrieve or change handler, because those read the
 * dashboard settings it creates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Exceptions;
using FenleDor.Collections;
using FenleDor.Data;
using FenleDor.Data.IO;
using FenleDor.Data.Settings;
using FenleDor.Data.UI;
using FenleDor.Diagnostics;
using FenleDor.Extensions;
using FenleDor.Messaging;
using FenleDor.Scheduling;
using FenleDor.Services;
using FenleDor.Sync;
using FenleDor.UI.Data;
using FenleDor.UI.Extensions;
using FenleDor.UI.Models;
using FenleDor.UI.Reactive;
using FenleDor.UI.Services;
using FenleDor.UI.Utilities;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.ViewModels.Input;
using FenleDor.Utility;
using UserSettings = FenleDor.Data.Settings.UserSettings;
using Task = System.Threading.Tasks.Task;
using DataTask = FenleDor.Data.Task;
using TimeUnit = FenleDor.UI.Reactive.TimeUnit;
using System.Windows.Input;
using Microsoft.Extensions.Logging;

namespace FenleDor.UI.ViewModels;

public class DashboardViewModel : BaseViewModel
{
    /// <summary>
    /// Maps each NextDayType to the prefix shown before the next day's date. None maps to an empty
    /// string so that RetrieveNextDay also leaves out the " - " separator. Lookups use the indexer,
    /// so a type missing from this table would throw KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<NextDayType, string> NextDayReasons = new Dictionary<NextDayType, string>
    {
        {NextDayType.NextDay, "Tomorrow"},
        {NextDayType.AfterWeekend, "After the weekend"},
        {NextDayType.NextDayBack, "Next day back"},
        {NextDayType.NextTerm, "Next term"},
        {NextDayType.NextAcademicYear, "Next academic year"},
        {NextDayType.FurtherInTerm, "Next school day"},
        {NextDayType.None, string.Empty}
    };

    /// <summary>
    /// Flags naming which dashboard sections need reloading. Each change handler returns one, and
    /// UpdateFromChangeResult turns the set flags into reloads.
    /// </summary>
    private sealed class ChangeResult
    {
        public bool ShouldUpdateAgenda { get; set; }

        public bool ShouldUpdateNextDay { get; set; }

        public bool ShouldUpdateTasks { get; set; }

        public bool ShouldUpdateExams { get; set; }


        /// <summary>
        /// ORs every flag of b into this instance and returns it, so repeated calls accumulate and
        /// a flag once set stays set. For example, {Agenda} combined with {Tasks} gives {Agenda,
        /// Tasks}.
        /// </summary>
        public ChangeResult Combine(ChangeResult b)
        {
            this.ShouldUpdateAgenda |= b.ShouldUpdateAgenda;
            this.ShouldUpdateNextDay |= b.ShouldUpdateNextDay;
            this.ShouldUpdateTasks |= b.ShouldUpdateTasks;
            this.ShouldUpdateExams |= b.ShouldUpdateExams;

            return this;
        }
    }

    /// <summary>
    /// Resolved, non-nullable copy of the dashboard-related user settings, used for the task and
    /// exam windows and for exam tab visibility.
    /// </summary>
    private class DashboardSettings
    {
        public DashboardTasksTimescale TasksTimescale { get; private set; }

        public DashboardExamsTimescale ExamsTimescale { get; private set; }

        public bool ExamsHidden { get; private set; }

        public bool ExamsHideWhenNone { get; private set; }

        public DashboardSettings(UserSettings settings, bool canCustomizeDashboard)
        {
            this.FromSettings(settings, canCustomizeDashboard);
        }

        /// <summary>
        /// Without the customize feature, the user's stored values are ignored and the defaults are
        /// used for every field. With the feature, each field that is null in the user's settings
        /// falls back to its default on its own. Each default is read with .Value, so the default
        /// settings must carry a value for all four fields.
        /// </summary>
        public void FromSettings(UserSettings settings, bool canCustomizeDashboard)
        {
            var defaults = UserSettings.Default;
            var actual = canCustomizeDashboard ? settings : defaults;

            this.TasksTimescale = actual.DashboardTasksTimescale ?? defaults.DashboardTasksTimescale.Value;
            this.ExamsTimescale = actual.DashboardExamsTimescale ?? defaults.DashboardExamsTimescale.Value;
            this.ExamsHidden = actual.DashboardExamsHidden ?? defaults.DashboardExamsHidden.Value;
            this.ExamsHideWhenNone = actual.DashboardExamsHiddenWhenNone ?? defaults.DashboardExamsHiddenWhenNone.Value;
        }
    }

    /// <summary>
    /// Null until Invalidate creates it. RetrieveTasks, RetrieveExams and the task and exam change
    /// handlers dereference it.
    /// </summary>
    private DashboardSettings _dashboardSettings;

    private readonly ITimerService _timerService;
    private readonly IAgendaScheduler _agendaScheduler;
    private readonly IStorageProvider _storageProvider;
    private readonly IFeatureService _featureService;
    private readonly ITaskRepository _taskRepository;
    private readonly IExamRepository _examRepository;
    private readonly ISyncService _syncService;
    private readonly IUserStore _userStore;
    private readonly IBugReporter _bugReporter;
    private readonly IForceUpdateService _forceUpdateService;

    /// <summary>
    /// Cached by Invalidate and used by the Retrieve methods to pick colors. BeginUIUpdate queries
    /// the extended-colors feature afresh instead of using this field.
    /// </summary>
    private bool _canUseExtendedColors;
    private bool _canCustomizeDashboard;

    #region Dials

    /// <summary>
    /// The dial fields are assigned directly by the Retrieve methods without notification. Change
    /// is raised only when raiseDialChanged is true, or once for all dials at the end of
    /// Invalidate.
    /// </summary>
    private DialData _todayDial;

    public DialData TodayDial
    {
        get => _todayDial;
    }

    private DialData _tasksDial;

    public DialData TasksDial
    {
        get => _tasksDial;
    }

    private DialData _examsDial;

    public DialData ExamsDial
    {
        get => _examsDial;
    }

    #endregion

    #region Exam

    /// <summary>
    /// Starts from the default hidden setting. GetValueOrDefault treats a null default as not
    /// hidden, so the tab starts visible in that case.
    /// </summary>
    private bool _showExamsTab = !UserSettings.Default.DashboardExamsHidden.GetValueOrDefault();

    public bool ShowExamsTab
    {
        get => _showExamsTab;
        private set
        {
            // The equality guards in these setters skip the notification when the value is
            // unchanged, so repeated refreshes that produce the same data raise no
            // PropertyChanged.
            if (_showExamsTab == value) return;

            _showExamsTab = value;
            RaisePropertyChanged(() => ShowExamsTab);
        }
    }

    #endregion

    #region Today

    private DateTime _currentDate;

    public DateTime CurrentDate
    {
        get => _currentDate;
        private set
        {
            if (_currentDate == value) return;
            _currentDate = value;
            RaisePropertyChanged(() => CurrentDate);
        }
    }

    private Holiday _holiday;

    public Holiday Holiday
    {
        get => _holiday;
        private set
        {
            // The static Equals handles nulls on either side, so clearing or setting the holiday
            // from null is compared without throwing.
            if (Equals(_holiday, value)) return;
            _holiday = value;
            RaisePropertyChanged(() => Holiday);
        }
    }

    private bool _hasCurrentEntry;

    public bool HasCurrentEntry
    {
        get => _hasCurrentEntry;
        private set
        {
            if (_hasCurrentEntry == value) return;
            _hasCurrentEntry = value;
            RaisePropertyChanged(() => HasCurrentEntry);
        }
    }

    private string _timelineText;

    public string TimelineText
    {
        get => _timelineText;
        private set
        {
            if (string.Equals(_timelineText, value)) return;
            _timelineText = value;
            RaisePropertyChanged(() => TimelineText);
        }
    }

    private Color _timelineColor;

    public Color TimelineColor
    {
        get => _timelineColor;
        private set
        {
            if (_timelineColor == value) return;
            _timelineColor = value;
            RaisePropertyChanged(() => TimelineColor);
        }
    }

    private bool _showTimeline;

    public bool ShowTimeline
    {
        get => _showTimeline;
        private set
        {
            if (_showTimeline == value) return;
            _showTimeline = value;
            RaisePropertyChanged(() => ShowTimeline);
        }
    }

    private TimelineOffset timelineOffset;

    public TimelineOffset TimelineOffset
    {
        get { return timelineOffset; }
        private set
        {
            // The default comparer is used so that the comparison works whether TimelineOffset is
            // a value type or a reference type.
            if (EqualityComparer<TimelineOffset>.Default.Equals(timelineOffset, value)) return;
            timelineOffset = value;
            RaisePropertyChanged(() => TimelineOffset);
        }
    }

    private string _currentDayTitle;

    public string CurrentDayTitle
    {
        get => _currentDayTitle;
        private set
        {
            if (string.Equals(_currentDayTitle, value)) return;
            _currentDayTitle = value;
            RaisePropertyChanged(() => CurrentDayTitle);
        }
    }

    /// <summary>
    /// Replaced with a new collection on every RetrieveEntries instead of being edited in place.
    /// </summary>
    private ObservableCollection<AgendaEntry> _entries;

    public ObservableCollection<AgendaEntry> Entries
    {
        // The getter creates an empty collection on first read, so callers such as the change
        // handlers never see null here.
        get { return _entries ?? (_entries = new ObservableCollection<AgendaEntry>()); }
        private set
        {
            // Compares against the getter, so a first assignment to a null backing field is
            // compared with a freshly created empty collection rather than with null.
            if (object.Equals(this.Entries, value)) return;

            _entries = value;

            // HasEntries is only recomputed for a non-null value, so assigning null keeps the
            // previous HasEntries.
            if (value != null)
            {
                this.HasEntries = 0 < this.Entries.Count;
            }

            // An existing view is pointed at the new collection rather than rebuilt, so bindings
            // keep the same view object. EntriesView is still announced as changed.
            if (_entriesView != null)
                _entriesView.Source = value;

            RaisePropertyChanged(() => EntriesView);
            RaisePropertyChanged(() => Entries);
        }
    }

    private CollectionViewSource<AgendaEntry> _entriesView;

    public CollectionViewSource<AgendaEntry> EntriesView
    {
        get
        {
            // Sorted by start time and then end time. BeginUIUpdate walks this sorted View, so the
            // past, current and future counts and the first future entry follow this order.
            return _entriesView ?? (_entriesView = new CollectionViewSource<AgendaEntry>(this.Entries,
                new SortDescription<AgendaEntry>(x => x.StartTime, SortOrder.Ascending),
                new SortDescription<AgendaEntry>(x => x.EndTime, SortOrder.Ascending)));
        }
    }

    private bool _hasEntries;

    public bool HasEntries
    {
        get => _hasEntries;
        private set
        {
            if (_hasEntries == value) return;
            _hasEntries = value;
            RaisePropertyChanged(() => HasEntries);
        }
    }

    private bool _showTodayLonely;

    public bool ShowTodayLonely
    {
        get => _showTodayLonely;
        private set
        {
            if (_showTodayLonely == value) return;
            _showTodayLonely = value;
            RaisePropertyChanged(() => ShowTodayLonely);
        }
    }

    private string _todayLonely;

    public string TodayLonely
    {
        get => _todayLonely;
        private set
        {
            if (string.Equals(_todayLonely, value)) return;
            _todayLonely = value;
            RaisePropertyChanged(() => TodayLonely);
        }
    }

    private string _todayLonelySubTitle;

    public string TodayLonelySubTitle
    {
        get => _todayLonelySubTitle;
        private set
        {
            if (string.Equals(_todayLonelySubTitle, value)) return;
            _todayLonelySubTitle = value;
            RaisePropertyChanged(() => TodayLonelySubTitle);
        }
    }

    private Glyph? _todayLonelyGlyph;

    public Glyph? TodayLonelyGlyph
    {
        get => _todayLonelyGlyph;
        private set
        {
            if (_todayLonelyGlyph == value) return;
            _todayLonelyGlyph = value;
            RaisePropertyChanged(() => TodayLonelyGlyph);
        }
    }

    #endregion

    #region NextDay

    private NextDay _nextDay;

    public NextDay NextDay
    {
        get => _nextDay;
        private set
        {
            if (Equals(_nextDay, value)) return;
            _nextDay = value;
            RaisePropertyChanged(() => NextDay);
        }
    }

    private MultiLengthText _nextDayTitle;

    public MultiLengthText NextDayTitle
    {
        get => _nextDayTitle;
        private set
        {
            if (Equals(_nextDayTitle, value)) return;
            _nextDayTitle = value;
            RaisePropertyChanged(() => NextDayTitle);
        }
    }

    private DialData _nextDayClassesDial;

    public DialData NextDayClassesDial
    {
        get => _nextDayClassesDial;
    }

    private DialData _nextDayTasksDial;

    public DialData NextDayTasksDial
    {
        get => _nextDayTasksDial;
    }

    private DialData _nextDayExamsDial;

    public DialData NextDayExamsDial
    {
        get => _nextDayExamsDial;
    }

    /// <summary>
    /// Entries and task Guids of the next scheduled day, written off the main thread by
    /// RetrieveNextDay and read by the change handlers to decide whether the next-day section is
    /// affected. They are null when there is no next day.
    /// </summary>
    private IEnumerable<AgendaEntry> _nextDayEntries;

    private IEnumerable<Guid> _nextDayTasks;

    #endregion

    #region Tasks

    private ObservableCollection<DataTask> _tasks;

    /// <summary>
    /// Per-position cache of task groupings, filled lazily by GetTaskGrouping and emptied whenever
    /// the sorted task view changes.
    /// </summary>
    public List<TaskGrouping> TaskGroupings { get; } = new List<TaskGrouping>();

    public ObservableCollection<DataTask> Tasks
    {
        get { return _tasks ?? (_tasks = new ObservableCollection<DataTask>()); }
        private set
        {
            // Same replace-and-retarget pattern as Entries: both existing views get the new
            // source, and all three properties are announced.
            if (Equals(this.Tasks, value)) return;

            _tasks = value;

            if (_tasksView != null)
                _tasksView.Source = value;

            if (_tasksGroupedViewSource != null)
                _tasksGroupedViewSource.Source = value;

            RaisePropertyChanged(() => TasksView);
            RaisePropertyChanged(() => TasksGroupedViewSource);
            RaisePropertyChanged(() => Tasks);
        }
    }

    private CollectionViewSource<DataTask> _tasksView;

    /// <remarks>
    /// This has been split from the <see cref="Tasks"/> collection UI-side as
    /// otherwise we would have to duplicate tasks between the two collections (which
    /// are *separate objects*), which can become problematic when trying to deserialize.
    /// </remarks>
    public CollectionViewSource<DataTask> TasksView
    {
        get
        {
            if (_tasksView == null)
            {
                // Sorted by ascending due date. Any view change clears TaskGroupings, because
                // cached positions no longer match the new order.
                _tasksView = new CollectionViewSource<DataTask>(this.Tasks, new SortDescription<DataTask>(t => t.DueDate, SortOrder.Ascending));

                _tasksView.ViewChanged += (s, e) =>
                {
                    this.InvalidateTaskGroupings();
                };
            }

            return _tasksView;
        }
    }

    private GroupedCollectionViewSource<int, DataTask> _tasksGroupedViewSource;

    public GroupedCollectionViewSource<int, DataTask> TasksGroupedViewSource
    {
        get
        {
            if (_tasksGroupedViewSource == null)
            {
                // Groups tasks under the int key returned by TaskGrouping.For, with items compared
                // by EntityEqualityComparer.
                _tasksGroupedViewSource = new GroupedCollectionViewSource<int, DataTask>(this.Tasks, TaskGrouping.For)
                {
                    EqualityComparer = new EntityEqualityComparer()
                };
            }

            return _tasksGroupedViewSource;
        }
    }

    /// <summary>
    /// Returns null for positions at or past the end of the sorted view. Otherwise it extends the
    /// cache from its current length up to position, computing each entry from the view item at the
    /// same index. For example, with 2 cached and position 4, indices 2, 3 and 4 are computed, and
    /// index 4 is returned. Each insert is at index Count, so it appends.
    /// </summary>
    public TaskGrouping GetTaskGrouping(int position)
    {
        if (this.TasksView.Count <= position) return null;

        var groupings = this.TaskGroupings;

        if (groupings.Count <= position)
        {
            for (var i = groupings.Count; i <= position; i++)
            {
                groupings.Insert(i, TaskGrouping.For(this.TasksView.View[i]));
            }
        }

        return groupings[position];
    }

    /// <summary>
    /// Runs from the view's ViewChanged handler so that the next GetTaskGrouping call rebuilds the
    /// cache against the new order.
    /// </summary>
    private void InvalidateTaskGroupings()
    {
        this.TaskGroupings?.Clear();
    }

    private string _tasksLonely;

    public string TasksLonely
    {
        get => _tasksLonely;
        private set
        {
            if (string.Equals(_tasksLonely, value)) return;
            _tasksLonely = value;
            RaisePropertyChanged(() => TasksLonely);
        }
    }

    #endregion

    #region Exams

    private ObservableCollection<ExamModel> _exams;

    public List<ExamGrouping> ExamGroupings { get; } = new List<ExamGrouping>();

    public ObservableCollection<ExamModel> Exams
    {
        get { return _exams ?? (_exams = new ObservableCollection<ExamModel>()); }
        private set
        {
            if (object.Equals(this.Exams, value)) return;

            _exams = value;

            if (_examsView != null)
                _examsView.Source = value;

            if (_examsGroupedViewSource != null)
                _examsGroupedViewSource.Source = value;

            RaisePropertyChanged(() => ExamsView);
            RaisePropertyChanged(() => ExamsGroupedViewSource);
            RaisePropertyChanged(() => Exams);
        }
    }

    private CollectionViewSource<ExamModel> _examsView;

    public CollectionViewSource<ExamModel> ExamsView
    {
        get
        {
            if (_examsView == null)
            {
                // Sorted by ascending exam date. As with tasks, a view change empties
                // ExamGroupings.
                _examsView = new CollectionViewSource<ExamModel>(this.Exams, new SortDescription<ExamModel>(e => e.Date, SortOrder.Ascending));
                _examsView.ViewChanged += (s, e) =>
                {
                    this.InvalidateExamGroupings();
                };
            }

            return _examsView;
        }
    }

    private GroupedCollectionViewSource<DateTime, ExamModel> _examsGroupedViewSource;

    public GroupedCollectionViewSource<DateTime, ExamModel> ExamsGroupedViewSource
    {
        get
        {
            if (_examsGroupedViewSource == null)
            {
                // Groups exam models under the DateTime key from ExamModelGrouping.For. Items are
                // compared as Exam models by ModelBaseEqualityComparer.
                _examsGroupedViewSource = new GroupedCollectionViewSource<DateTime, ExamModel>(this.Exams, ExamModelGrouping.For)
                {
                    EqualityComparer = new ModelBaseEqualityComparer<Exam>()
                };
            }

            return _examsGroupedViewSource;
        }
    }

    /// <summary>
    /// Same lazy, append-only fill as GetTaskGrouping, but each grouping is computed from the
    /// underlying Exam (Base) of the sorted exam model.
    /// </summary>
    public ExamGrouping GetExamGrouping(int position)
    {
        if (this.ExamsView.Count <= position) return null;

        var groupings = this.ExamGroupings;

        if (groupings.Count <= position)
        {
            for (var i = groupings.Count; i <= position; i++)
            {
                groupings.Insert(i, ExamGrouping.For(this.ExamsView.View[i].Base));
            }
        }

        return groupings[position];
    }

    private void InvalidateExamGroupings()
    {
        this.ExamGroupings?.Clear();
    }

    private string _examsLonely;

    public string ExamsLonely
    {
        get => _examsLonely;
        private set
        {
            if (string.Equals(_examsLonely, value)) return;
            _examsLonely = value;
            RaisePropertyChanged(() => ExamsLonely);
        }
    }
    #endregion

    #region Commands

    private MvxAsyncCommand<AgendaEntry> _viewEntryCommand;

    public ICommand ViewEntryCommand
    {
        get { return _viewEntryCommand ?? (_viewEntryCommand = new MvxAsyncCommand<AgendaEntry>(this.ViewEntry)); }
    }

    private MvxAsyncCommand _newTaskCommand;

    public ICommand NewTaskCommand
    {
        get { return _newTaskCommand ?? (_newTaskCommand = new MvxAsyncCommand(this.NewTask)); }
    }

    /// <summary>
    /// Class entries open the scheduled class, and every other entry is cast to Exam, so a
    /// non-class entry's Base must be an Exam for the cast to succeed.
    /// </summary>
    private async Task ViewEntry(AgendaEntry entry)
    {
        if (entry.Type == AgendaEntryType.Class)
        {
            await this.ViewScheduledClass((ScheduledClass)entry.Base);
        }
        else
        {
            await this.ViewEntity((Exam)entry.Base);
        }
    }

    /// <summary>
    /// Opens task input with a suggested subject taken from today's entries.
    /// </summary>
    private async Task NewTask()
    {
        var now = DateTimeEx.Now;
        var halfAnHourAgo = now.Subtract(TimeSpan.FromMinutes(30));

        // Selects either a class at this time (and not end), or a
        // class that ended less than half an hour ago
        var suggestedSubject = this._entries
            ?.Where(e => (e.StartTime <= now && e.IsCurrent)
                || (e.IsPast && halfAnHourAgo <= e.EndTime))
            .OrderByDescending(e => e.StartTime)
            .FirstOrDefault()
            ?.Base.Subject;

        var options = new SubjectDependentInputViewModel<DataTask>.NavObject
        {
            SubjectGuid = suggestedSubject?.Guid ?? Guid.Empty
        };

        await this.ShowViewModel<TaskInputViewModel>(options);
    }

    #endregion

    /// <summary>
    /// Stores the injected services. The timer registration below is what makes minute
    /// TimerCallbackMessages reach OnMessage and keep the timeline current.
    /// </summary>
    public DashboardViewModel(ITimerService timerService, IAgendaScheduler agendaScheduler, IStorageProvider storageProvider,
        IFeatureService featureService, ITaskRepository taskRepository, IExamRepository examRepository, ISyncService syncService, IUserStore userStore,
        IBugReporter bugReporter, IForceUpdateService forceUpdateService)
    {
        _timerService = timerService;
        _agendaScheduler = agendaScheduler;
        _storageProvider = storageProvider;
        _featureService = featureService;
        _taskRepository = taskRepository;
        _examRepository = examRepository;
        _syncService = syncService;
        _userStore = userStore;
        _bugReporter = bugReporter;
        _forceUpdateService = forceUpdateService;

        timerService.RequireMessageEvery(TimeUnit.Minute);
    }

    /// <summary>
    /// Loads all sections through Invalidate before reporting that start-up succeeded.
    /// </summary>
    protected override async Task<bool> StartAsync()
    {
        await base.StartAsync();

        await this.Invalidate();

        return true;
    }

    /// <summary>
    /// async void, so failures from the awaited navigation are not observed by the caller.
    /// </summary>
    public override async void ViewAppeared()
    {
        base.ViewAppeared();

        // Before the API's deadline to update, the warning is shown once.
        var remainingDays = _forceUpdateService.RemainingDaysForForceUpdate;

        // The warning is shown only for a positive day count below int.MaxValue, and only while
        // the stored flag is false. The flag is read here but not written.
        if (remainingDays > 0 && remainingDays < int.MaxValue && !_storageProvider.GetSetting<bool>("IS_APP_UPDATE_WARNING_DISPLAYED"))
        {
            await this.ShowViewModel<UpdateWarningViewModel>();
        }
    }

    /// <summary>
    /// Full reload of every section. It is also the fallback when the date rolls over and the
    /// handler for timetable and academic year changes.
    /// </summary>
    public async Task Invalidate()
    {
        // Set first because the title, the Retrieve methods and the change handlers all work from
        // CurrentDate.
        this.CurrentDate = DateTimeEx.Today;
        this.CurrentDayTitle = "today".ToTitleCase() + " - " + this.CurrentDate.ToContextualDateString(ContextualDateOptions.OmitYearWhenCurrent);

        // Both flags are awaited before the Retrieve methods start, because those read them when
        // choosing colors and building settings.
        _canUseExtendedColors = await _featureService.CanUseFeatureAsync(Feature.ExtendedColors);
        _canCustomizeDashboard = await _featureService.CanUseFeatureAsync(Feature.CustomizeDashboard);

        var u = _userStore.GetCurrentUser();

        // Settings must exist before the task and exam retrieves, which compute their date windows
        // from them.
        _dashboardSettings = new DashboardSettings(u.Settings, _canCustomizeDashboard);

        // Passing false suppresses each method's own dial notification, so that all six dials are
        // announced together once every load has finished.
        await Task.WhenAll(
            RetrieveEntries(false),
            RetrieveNextDay(false),
            RetrieveTasks(false),
            RetrieveExams(false)
        );

        this.InvokeOnMainThread(() =>
        {
            RaisePropertyChanged(() => TodayDial);
            RaisePropertyChanged(() => TasksDial);
            RaisePropertyChanged(() => ExamsDial);

            RaisePropertyChanged(() => NextDayClassesDial);
            RaisePropertyChanged(() => NextDayTasksDial);
            RaisePropertyChanged(() => NextDayExamsDial);
        });

        // Not awaited (async void). It refreshes the timeline against the newly loaded entries.
        this.BeginUIUpdate();
    }

    /// <summary>
    /// Loads today's agenda, builds the today dial, chooses the empty-state text, and then
    /// publishes everything on the main thread.
    /// </summary>
    private async Task RetrieveEntries(bool raiseDialChanged = true)
    {
        var today = await _agendaScheduler.GetDayForDateAsync(this.CurrentDate);

        // OrderBy is deferred, so the sort is evaluated again by each later Select, Any and
        // ToObservableCollection. All of them see the same start-time order.
        var entries = today.Entries.OrderBy(e => e.StartTime);

        // One dial segment per entry, sized in whole minutes because the cast truncates (50.5
        // minutes gives 50), colored from the entry's color.
        this._todayDial = new DialData(entries.Select(e => new DialDataset((int)e.Duration.TotalMinutes, UserColors.GetColor(e.Color, _canUseExtendedColors).Color)));

        String todayLonely = null, todayLonelySubTitle = null;
        Glyph? todayLonelyGlyph = null;

        // Empty-state text is set only when there are no entries. On a holiday, the holiday name
        // goes into the title and the no-classes message becomes the subtitle.
        if (!entries.Any())
        {
            if (today.IsHoliday)
            {
                todayLonely = Catalog.GetString("You're on holiday ({0})").WithArgs(today.Holiday.Name);
                todayLonelySubTitle = Catalog.GetString("There are no classes or exams today.");
                todayLonelyGlyph = Glyph.Holiday;
            }
            else
            {
                todayLonely = Catalog.GetString("There are no classes or exams today.");
                todayLonelyGlyph = Glyph.Today;
            }
        }

        await this.InvokeOnMainThreadAsync(() =>
        {
            // ShowTodayLonely is true exactly when a lonely title was chosen, so the empty state
            // and the entry list are mutually exclusive.
            this.ShowTodayLonely = todayLonely != null;
            this.TodayLonely = todayLonely;
            this.TodayLonelySubTitle = todayLonelySubTitle;
            this.TodayLonelyGlyph = todayLonelyGlyph;
            this.Holiday = today.Holiday;

            this.Entries = entries.ToObservableCollection();

            if (raiseDialChanged)
            {
                RaisePropertyChanged(() => TodayDial);
            }
        });

        // Refreshes the timeline for the new entries. When called from Invalidate, the timeline is
        // therefore refreshed again when Invalidate itself calls BeginUIUpdate.
        this.BeginUIUpdate();
    }

    /// <summary>
    /// Re-entrancy guard for TryRetrieveEntries. A request made while a load is running is dropped
    /// rather than queued. The finally block resets the flag even when the load throws.
    /// </summary>
    private volatile bool _retrievingEntries;

    private async Task TryRetrieveEntries(bool raiseDialChanged = true)
    {
        if (!this._retrievingEntries)
        {
            try
            {
                this._retrievingEntries = true;
                await this.RetrieveEntries(raiseDialChanged);
            }
            finally
            {
                this._retrievingEntries = false;
            }
        }
    }

    /// <summary>
    /// Finds the next scheduled day after now. It builds its title, its three dials and its cached
    /// entries and task ids, or clears them all when there is none.
    /// </summary>
    private async Task RetrieveNextDay(bool raiseDialChanged = true)
    {
        var nextDay = await _agendaScheduler.GetNextScheduledDayAsync(DateTimeEx.Now);

        MultiLengthText nextDayTitle = null;

        IEnumerable<AgendaEntry> nextDayEntries = null;
        IEnumerable<Guid> nextDayTasks = null;

        if (nextDay != null)
        {
            // For example, AfterWeekend gives "After the weekend - " followed by the date, and
            // None gives the date alone.
            var nextDayReason = NextDayReasons[nextDay.Type] + (nextDay.Type != NextDayType.None ? " - " : string.Empty);

            // Full title plus an abbreviated-date variant that is produced lazily through the
            // delegate. The third argument is passed as null.
            nextDayTitle = new MultiLengthText(
                nextDayReason + nextDay.Date.ToContextualDateString(ContextualDateOptions.OmitYearWhenCurrent),
                () => nextDayReason + nextDay.Date.ToContextualDateString(ContextualDateOptions.OmitYearWhenCurrent, ContextualDateFormat.Abbreviated),
                null);

            // Holiday suppression means a next day falling in a holiday shows no classes, while
            // other entries such as exams can remain.
            var nextDayAgenda = await _agendaScheduler.GetDayForDateAsync(nextDay.Date, AgendaSchedulerOptions.SuppressClassesWhenHoliday);
            nextDayEntries = nextDayAgenda.Entries.OrderBy(e => e.StartTime);

            // Classes dial: class entries only, in whole minutes, colored by the class's subject
            // color.
            this._nextDayClassesDial = new DialData(nextDayEntries.Where(e => e.IsClass).Select(e => new DialDataset((int)e.Duration.TotalMinutes, UserColors.GetColor(e.Base.Subject.Color, _canUseExtendedColors).Color)));

            var nextDayTaskProjections = await this._taskRepository.GetByDueDateAsync(nextDay.Date);

            // One segment per task state, sized by its count. Okay tasks use the Okay color and
            // every other state uses Warning. For example, 3 okay and 1 overdue give segments of 3
            // and 1.
            this._nextDayTasksDial = new DialData(nextDayTaskProjections.GroupBy(task => task.GetState()).Select(grouping => new
            {
                grouping = grouping,
                count = grouping.Count()
            })
            .Select(a => new DialDataset(a.count, a.count, a.grouping.Key == TaskState.Okay ? UserColors.Okay : UserColors.Warning)));

            // Deferred projection of the due tasks' Guids, later intersected by OnTasksModified.
            nextDayTasks = nextDayTaskProjections.Select(t => t.Guid);

            // Exams dial: exam entries only, re-sorted by start, sized in whole minutes and
            // colored by the entry's color.
            this._nextDayExamsDial = new DialData(
                nextDayEntries.Where(e => e.IsExam).OrderBy(e => e.StartTime)
                .Select(e => new DialDataset((int)e.Duration.TotalMinutes, UserColors.GetColor(e.Color, _canUseExtendedColors).Color)));
        }
        else
        {
            // No next day clears all three dials, so bindings receive null.
            this._nextDayClassesDial = null;
            this._nextDayTasksDial = null;
            this._nextDayExamsDial = null;
        }

        // Stored before the main-thread block so that change handlers can match later events
        // against this next day.
        this._nextDayEntries = nextDayEntries;
        this._nextDayTasks = nextDayTasks;

        await this.InvokeOnMainThreadAsync(() =>
        {
            this.NextDay = nextDay;
            this.NextDayTitle = nextDayTitle;

            if (raiseDialChanged)
            {
                RaisePropertyChanged(() => NextDayClassesDial);
                RaisePropertyChanged(() => NextDayTasksDial);
                RaisePropertyChanged(() => NextDayExamsDial);
            }
        });
    }

    private volatile bool _retrievingNextDay;

    private async Task TryRetrieveNextDay(bool raiseDialChanged = true)
    {
        if (!this._retrievingNextDay)
        {
            try
            {
                this._retrievingNextDay = true;
                await this.RetrieveNextDay(raiseDialChanged);
            }
            finally
            {
                this._retrievingNextDay = false;
            }
        }
    }

    /// <summary>
    /// Loads incomplete tasks due up to CurrentDate plus the timescale's numeric value in days. The
    /// null first argument is passed as the lower bound, and overdue tasks can appear as well.
    /// </summary>
    private async Task RetrieveTasks(bool raiseDialChanged = true)
    {
        var taskProjections = await _taskRepository.GetIncompleteByDueDateAsync(null,
            this.CurrentDate.AddDays((int)this._dashboardSettings.TasksTimescale));

        var tasks = taskProjections.ToObservableCollection();

        // One segment per task state, sized by count and colored through TaskStateColors. A state
        // missing from that table would throw KeyNotFoundException.
        this._tasksDial = new DialData(tasks.GroupBy(task => task.GetState()).Select(grouping => new
        {
            grouping = grouping,
            count = grouping.Count()
        })
        .Select(a => new DialDataset(a.count, a.count, TaskStateColors[a.grouping.Key])));

        string lonelyText = null;

        // Empty-state text uses the timescale title in lower case, following "No tasks due in the
        // next".
        if (!tasks.Any())
        {
            lonelyText = "No tasks due in the next " + this._dashboardSettings.TasksTimescale.GetTitle().ToLower();
        }

        await this.InvokeOnMainThreadAsync(() =>
        {
            this.Tasks = tasks;
            this.TasksLonely = lonelyText;

            if (raiseDialChanged)
            {
                RaisePropertyChanged(() => TasksDial);
            }
        });
    }

    /// <summary>
    /// Colors for the task dial. It covers Okay, Warning, Overdue and Upcoming.
    /// </summary>
    private static readonly Dictionary<TaskState, Color> TaskStateColors = new Dictionary<TaskState, Color>
    {
        { TaskState.Okay, UserColors.Okay },
        { TaskState.Warning, UserColors.Warning },
        { TaskState.Overdue, UserColors.Attention },
        { TaskState.Upcoming, UserColors.Todo },
    };

    private volatile bool _retrievingTasks;

    private async Task TryRetrieveTasks(bool raiseDialChanged = true)
    {
        if (!this._retrievingTasks)
        {
            try
            {
                this._retrievingTasks = true;
                await this.RetrieveTasks(raiseDialChanged);
            }
            finally
            {
                this._retrievingTasks = false;
            }
        }
    }

    /// <summary>
    /// Decides exam tab visibility, loads upcoming exams with their tasks, and builds the exams
    /// dial.
    /// </summary>
    private async Task RetrieveExams(bool raiseDialChanged = true)
    {
        ObservableCollection<ExamModel> examModels = null;

        bool showExamsTab = false;
        string lonelyText = null;

        if (!this._dashboardSettings.ExamsHidden)
        {
            if (!this._dashboardSettings.ExamsHideWhenNone)
            {
                // When the tab is not hidden-when-empty, it is shown straight away on the main
                // thread, before the load, and the local flag is set too.
                await this.InvokeOnMainThreadAsync(() => showExamsTab = this.ShowExamsTab = true);
            }
            
            // The range runs from CurrentDate to the timescale's day count, and exams that have
            // already ended are dropped. For example, an exam at 9:00 lasting 90 minutes ends at
            // 10:30, so at 10:45 it is excluded.
            var exams = (await this._examRepository.GetForDateRangeAsync(this.CurrentDate,
                this.CurrentDate.AddDays((int)this._dashboardSettings.ExamsTimescale)))
                    .Where(e => e.Date.AddMinutes(e.Duration) >= DateTimeEx.Now).ToList();

            if (exams.Any())
            {
                showExamsTab = true;

                examModels = exams.Select(e => new ExamModel(e, UserColors.GetColor(e.Subject.Color, _canUseExtendedColors).Color)).ToObservableCollection();

                // Exams are paired with their grouping, ordered by grouping Kind, then merged by
                // ARGB color, so groupings that share a color become one segment. GroupBy keeps
                // first-occurrence order, so segments follow Kind order. For example, 2 exams of
                // one color and 1 of another give segments of 2 and 1.
                this._examsDial = new DialData(exams.Select(exam => new
                    {
                        exam = exam,
                        grouping = ExamGrouping.For(exam)
                    })
                    .OrderBy(a => a.grouping.Kind)
                    .GroupBy(a => a.grouping.Color.ToArgb(), a => a.grouping)
                    .Select(group => new
                    {
                        grouping = group,
                        count = group.Count()
                    })
                    .Select(a => new DialDataset(a.count, a.count, System.Drawing.Color.FromArgb(a.grouping.Key))));

                // Loads the linked tasks for each exam concurrently, and each continuation fills
                // its own model. A failed lookup makes task.Result throw inside the continuation,
                // which faults the WhenAll.
                await Task.WhenAll(examModels.Select(e => this._taskRepository.GetForExamAsync(e.Base).ContinueWith(task => e.PopulateTasks(task.Result))));
            }
            else
            {
                // With no exams, the tab stays visible only when hide-when-none is off. In that
                // case the dial is replaced with an empty one.
                showExamsTab = !this._dashboardSettings.ExamsHideWhenNone;

                if (showExamsTab)
                {
                    this._examsDial = new DialData();
                }

                lonelyText = "No exams in the next " + this._dashboardSettings.ExamsTimescale.GetTitle().ToLower();
            }
        }
        else
        {
            // Hidden exams leave examModels null and _examsDial unchanged. The Exams getter
            // recreates an empty collection on its next read.
            showExamsTab = false;
        }

        await this.InvokeOnMainThreadAsync(() =>
        {
            this.ShowExamsTab = showExamsTab;

            // Runs the Exams setter, which retargets both existing exam views at the new value,
            // including null when nothing was loaded.
            this.Exams = examModels;

            this.ExamsLonely = lonelyText;

            if (raiseDialChanged)
            {
                RaisePropertyChanged(() => ExamsDial);
            }
        });
    }

    private volatile bool _retrievingExams;

    private async Task TryRetrieveExams(bool raiseDialChanged = true)
    {
        if (!this._retrievingExams)
        {
            try
            {
                this._retrievingExams = true;
                await this.RetrieveExams(raiseDialChanged);
            }
            finally
            {
                this._retrievingExams = false;
            }
        }
    }

    #region Timeline

    /// <summary>
    /// Refreshes the timeline immediately and then lets minute timer messages drive further
    /// refreshes.
    /// </summary>
    public void StartUIUpdateTimer()
    {
        this.BeginUIUpdate();

        this._ignoreTimerCallbacks = false;
    }

    /// <summary>
    /// Timer messages keep arriving, and this flag only makes OnMessage ignore them.
    /// </summary>
    public void StopUIUpdateTimer()
    {
        this._ignoreTimerCallbacks = true;
    }

    private bool _ignoreTimerCallbacks = false;

    /// <summary>
    /// Recomputes the timeline from the sorted entries. It is async void, so every failure is
    /// caught here, logged and reported instead of reaching the caller.
    /// </summary>
    private async void BeginUIUpdate()
    {
        try
        {
            // A date change means every section is stale, so a full reload runs instead.
            // Invalidate calls this method again at its end.
            if (!DateTimeEx.Today.Equals(this.CurrentDate))
            {
                await this.Invalidate();
                return;
            }

            string timelineText = string.Empty;
            Color? timelineColor = null;
            bool hasCurrentEntry = false, hasFutureEntries = false;
            int pastEntryCount = 0, futureEntryCount = 0;
            float currentEntryWeight = 0;
            List<AgendaEntry> currentEntries = new List<AgendaEntry>();

            // Past entries are counted only until the first current entry is met. Current entries
            // are collected, and future entries are counted.
            foreach (var entry in this.EntriesView.View)
            {
                if (entry.IsPast)
                {
                    if (!hasCurrentEntry) pastEntryCount++;
                }
                else if (entry.IsCurrent)
                {
                    currentEntries.Add(entry);
                    hasCurrentEntry = true;
                }
                else if (entry.IsFuture)
                {
                    futureEntryCount++;
                }
            }

            // Among overlapping current entries, an exam is preferred, and then the one that
            // started latest.
            var current = currentEntries
                .OrderByDescending(x => x.IsExam)
                .ThenByDescending(x => x.StartTime)
                .FirstOrDefault();

            var canUseExtendedColors = await this._featureService.CanUseFeatureAsync(Feature.ExtendedColors);

            if (current != null)
            {
                // Time remaining until the chosen entry ends, in short minute form. A null result
                // becomes an empty string.
                timelineText = current.EndTime.Subtract(DateTimeEx.Now).ToShortString(Utilities.TimeUnit.Minutes) ?? "";
                timelineColor = UserColors.GetColor(current.Color, canUseExtendedColors).Color;

                hasCurrentEntry = true;

                // Weight is the chosen entry's index among the current entries plus the fraction
                // of it already elapsed. For example, index 1 in a 60-minute entry with 15 minutes
                // left gives 1 + 0.75 = 1.75.
                currentEntryWeight += currentEntries.IndexOf(current);
                currentEntryWeight += (1 - (current.MinutesRemaining / (float)current.Duration.TotalMinutes));
            }
            else
            {
                // With no current entry, the timeline counts down to the first future entry in
                // sorted order and prefixes the text with "In ".
                var future = this.EntriesView.View.FirstOrDefault(x => x.IsFuture);

                if (future != null)
                {
                    timelineText = "In " + future.StartTime.Subtract(DateTimeEx.Now).ToShortString(Utilities.TimeUnit.Minutes);
                    timelineColor = UserColors.GetColor(future.Color, canUseExtendedColors).Color;

                    hasFutureEntries = true;
                }
            }

            // Time-sensitive properties of each entry are refreshed on the main thread together
            // with the timeline values so the list and the timeline stay in step.
            this.InvokeOnMainThread(() =>
            {
                foreach (var entry in this.Entries)
                {
                    entry.SetTimeSensitiveProperties();
                }

                this.TimelineText = timelineText;
                // Transparent when there is neither a current nor a future entry.
                this.TimelineColor = (timelineColor ?? Color.Transparent);
                this.HasCurrentEntry = hasCurrentEntry;

                this.ShowTimeline = hasCurrentEntry | hasFutureEntries;

                // Built from the counts above: past entries before the first current one, the
                // number of current entries, the weight, and the future count.
                this.TimelineOffset = new TimelineOffset(pastEntryCount, currentEntries.Count, currentEntryWeight, futureEntryCount);
            });
        }
        catch (Exception ex)
        {
            // Logger and bug reporter are resolved from the container here rather than taken from
            // the injected fields.
            Mvx.IoCProvider.Resolve<ILogger<DashboardViewModel>>().LogWarning($"Caught exception during {nameof(BeginUIUpdate)}: {ex.ToLongString()}");
            Mvx.IoCProvider.Resolve<IBugReporter>().Send(ex, true, new List<String>() { "Dashboard", "BeginUIUpdate" });
        }
    }

    #endregion

    #region Message Handlers

    /// <summary>
    /// Timetable changes cause a full reload. Entity changes go through ChangeResult so that only
    /// affected sections reload. The timer handler is registered with the subscribing thread passed
    /// in.
    /// </summary>
    protected override void SubscribeToMessages(MvvmCross.Plugin.Messenger.IMvxMessenger messenger)
    {
        /* Timetable */

        this.On<TimetableSettingsChangedEventMessage>(this.OnMessage);

        /* Data change */

        this.On<EntityEventMessage<AcademicYear>>(this.OnMessage);
        this.On<EntityEventMessage<Holiday>>(this.OnMessage);
        this.On<EntityEventMessage<Subject>>(this.OnMessage);
        this.On<EntityEventMessage<Class>>(this.OnMessage);
        this.On<EntityEventMessage<DataTask>>(this.OnMessage);
        this.On<EntityEventMessage<Exam>>(this.OnMessage);

        this.On<UserSettingsChangedEventMessage>(this.OnMessage);

        /* Timer */

        this.On<TimerCallbackMessage>(this.OnMessage, Thread.CurrentThread);
    }
    
    /// <summary>
    /// Timetable settings affect every section, so everything is reloaded.
    /// </summary>
    public Task OnMessage(TimetableSettingsChangedEventMessage message)
    {
        return this.Invalidate();
    }

    /// <summary>
    /// The argument is ignored and a full reload runs, which is why OnSyncCompleted can pass null.
    /// </summary>
    private Task OnAcademicYearsModified(IEnumerable<AcademicYear> academicYear)
    {
        return this.Invalidate();
    }

    public Task OnMessage(EntityEventMessage<AcademicYear> message)
    {
        return this.OnAcademicYearsModified(new[] { message.Entity });
    }

    /// <summary>
    /// Agenda reloads when the changed holiday is the one shown today or its range covers the
    /// current date. The next day reloads when the holiday is the one preceding the next day or
    /// covers its date. For example, a holiday edited to cover tomorrow, the next day, sets
    /// ShouldUpdateNextDay.
    /// </summary>
    private ChangeResult OnHolidaysModified(IEnumerable<Holiday> holidays)
    {
        var res = new ChangeResult();

        if (holidays.Any(h => h.Guid == this.Holiday?.Guid || this.CurrentDate.IsBetween(h.StartDate, h.EndDate)))
            res.ShouldUpdateAgenda = true;

        if (this.NextDay != null
            && holidays.Any(h => h.Guid == this.NextDay.PreviousHoliday?.Guid || this.NextDay.Date.IsBetween(h.StartDate, h.EndDate)))
        {
            res.ShouldUpdateNextDay = true;
        }

        return res;
    }

    public Task OnMessage(EntityEventMessage<Holiday> message)
    {
        return this.UpdateFromChangeResult(this.OnHolidaysModified(new[] { message.Entity }));
    }

    /// <summary>
    /// Flags each section that shows an item linked to any modified subject. An empty subject list
    /// flags nothing.
    /// </summary>
    private ChangeResult OnSubjectChange(IEnumerable<Subject> subjects)
    {
        var res = new ChangeResult();
        var modifiedIds = subjects.Select(s => s.Guid).ToList();

        if (modifiedIds.Any())
        {
            if (this.Entries.Select(e => e.Base.Subject.Guid).Intersect(modifiedIds).Any())
            {
                res.ShouldUpdateAgenda = true;
            }

            if (this._nextDayEntries != null)
            {
                if (this._nextDayEntries.Select(e => e.Base.Subject.Guid).Intersect(modifiedIds).Any())
                {
                    res.ShouldUpdateNextDay = true;
                }
            }

            if (this.Tasks.Select(t => t.Subject.Guid).Intersect(modifiedIds).Any())
            {
                res.ShouldUpdateTasks = true;
            }

            if (this.Exams.Select(e => e.Subject.Guid).Intersect(modifiedIds).Any())
            {
                res.ShouldUpdateExams = true;
            }
        }

        return res;
    }

    public Task OnMessage(EntityEventMessage<Subject> message)
    {
        return this.UpdateFromChangeResult(this.OnSubjectChange(new[] { message.Entity }));
    }

    /// <summary>
    /// Matches modified classes against the shown entries and against the days they can now be
    /// scheduled for.
    /// </summary>
    private ChangeResult OnClassesModified(IEnumerable<Class> classes)
    {
        var res = new ChangeResult();
        var modifiedIds = classes.Select(c => c.Guid);

        // A non-empty list of only nulls is taken as a data reset, so the agenda and the next day
        // reload without any id matching.
        if (classes.Count() > 0 && classes.All(c => c == null))
        {
            // Data reset
            res.ShouldUpdateAgenda = true;
            res.ShouldUpdateNextDay = true;

            return res;
        }

        // Agenda reloads when a shown entry came from a modified class, or when a class that is
        // not deleted can be scheduled on the current date, which catches newly added classes.
        if (this.Entries.Select(e => e.BaseGuid).Intersect(modifiedIds).Any()
            || classes.ExcludeDeleted().Any(c => c.CanScheduleFor(this.CurrentDate)))
        {
            res.ShouldUpdateAgenda = true;
        }

        if (this._nextDayEntries?.Select(e => e.BaseGuid).Intersect(modifiedIds).Any() == true
            || (this.NextDay != null
                && classes.ExcludeDeleted().Any(c => c.CanScheduleFor(this.NextDay.Date))))
        {
            res.ShouldUpdateNextDay = true;
        }

        return res;
    }

    public Task OnMessage(EntityEventMessage<Class> message)
    {
        return this.UpdateFromChangeResult(this.OnClassesModified(new[] { message.Entity }));
    }

    /// <summary>
    /// Sync passes no action, so the Updated default applies. The exam check uses only tasks that
    /// carry an exam Guid.
    /// </summary>
    private ChangeResult OnTasksModified(IEnumerable<DataTask> tasks, ItemAction action = ItemAction.Updated)
    {
        var res = new ChangeResult();

        var modifiedIds = tasks.Select(t => t.Guid);
        var modifiedExamIds = tasks.SelectNonNull(t => t.ExamGuid);

        var tasksTimelineEnd = this.CurrentDate.AddDays((int)this._dashboardSettings.TasksTimescale);

        // For updates, any today entry sharing a subject with the task forces an agenda reload.
        // For other actions, the task must also be due today or overdue.
        if (action == ItemAction.Updated)
        {
            // We don't need to worry if a task WAS added - the user will be
            // presented with the prompt, so we don't actually need to update
            // from here.
            if (this.Entries.Any(e => tasks.Any(t => e.Base.Subject.Guid == t.SubjectGuid)))
            {
                res.ShouldUpdateAgenda = true;
            }
        }
        else if (tasks.Any(t => (t.DueDate.IsSame(this.CurrentDate) || t.IsOverdue)
            && this.Entries.Any(e => e.Base.Subject.Guid == t.SubjectGuid)))
        {
            res.ShouldUpdateAgenda = true;
        }

        // Tasks reload when a listed task changed, or when a task that is not deleted is overdue
        // or due within the current date and the timescale end.
        if (this.Tasks.Select(t => t.Guid).Intersect(modifiedIds).Any() ||
            tasks.ExcludeDeleted().Any(t => t.IsOverdue || t.DueDate.IsBetween(this.CurrentDate, tasksTimelineEnd)))
        {
            res.ShouldUpdateTasks = true;
        }

        if (this.Exams.Select(e => e.Guid).Intersect(modifiedExamIds).Any())
        {
            res.ShouldUpdateExams = true;
        }

        // Next day reloads when one of its due tasks changed, or when a task falls between today
        // and the next day's date. Tomorrow is used when there is no next day.
        if (this._nextDayTasks?.Intersect(modifiedIds).Any() == true
            || tasks.ExcludeDeleted().Any(t => t.DueDate.IsBetween(this.CurrentDate, this.NextDay?.Date ?? this.CurrentDate.AddDays(1))))
        {
            res.ShouldUpdateNextDay = true;
        }

        return res;
    }

    public Task OnMessage(EntityEventMessage<DataTask> message)
    {
        return this.UpdateFromChangeResult(this.OnTasksModified(new[] { message.Entity }, message.Action));
    }

    /// <summary>
    /// Exams reload when a listed exam changed or when an exam that is not deleted falls between
    /// now and the timescale end. Agenda and next day reload when they show the exam or when its
    /// date is today or before the day after the next day.
    /// </summary>
    private ChangeResult OnExamsModified(IEnumerable<Exam> exams)
    {
        var res = new ChangeResult();

        var modifiedIds = exams.Select(e => e.Guid);

        var examsTimelineEnd = this.CurrentDate.AddDays((int)this._dashboardSettings.ExamsTimescale);
        var now = DateTimeEx.Now;

        if (this.Exams.Select(e => e.Guid).Intersect(modifiedIds).Any() ||
            exams.ExcludeDeleted().Any(e => e.Date.IsBetween(now, examsTimelineEnd)))
        {
            res.ShouldUpdateExams = true;
        }

        if (this.Entries.Select(e => e.BaseGuid).Intersect(modifiedIds).Any()
            || exams.ExcludeDeleted().Any(e => e.Date.IsToday()))
        {
            res.ShouldUpdateAgenda = true;
        }

        if (this._nextDayEntries?.Select(e => e.BaseGuid).Intersect(modifiedIds).Any() == true
            || exams.ExcludeDeleted().Any(e => e.Date.IsBetween(this.CurrentDate, this.NextDay?.Date.AddDays(1) ?? this.CurrentDate.AddDays(1))))
        {
            res.ShouldUpdateNextDay = true;
        }

        return res;
    }

    public Task OnMessage(EntityEventMessage<Exam> message)
    {
        return this.UpdateFromChangeResult(this.OnExamsModified(new[] { message.Entity }));
    }

    /// <summary>
    /// Only minute ticks refresh the timeline, and only while StopUIUpdateTimer has not suppressed
    /// callbacks.
    /// </summary>
    public void OnMessage(TimerCallbackMessage message)
    {
        if (this._ignoreTimerCallbacks) return;

        if (message.Unit == TimeUnit.Minute)
        {
            this.BeginUIUpdate();
        }
    }

    /// <summary>
    /// Reloads tasks and or exams only when their dashboard settings differ from the resolved ones.
    /// </summary>
    public async Task OnMessage(UserSettingsChangedEventMessage message)
    {
        var newSettings = message.Settings;

        var tasks = new List<Task>(2);

        var tasksChanged = false;
        var examsChanged = false;

        // The new value is nullable while the resolved value is not, so a null new value always
        // compares as changed and triggers a reload.
        if (newSettings.DashboardTasksTimescale != _dashboardSettings.TasksTimescale)
        {
            tasksChanged = true;
        }

        if (newSettings.DashboardExamsHidden != _dashboardSettings.ExamsHidden
            || newSettings.DashboardExamsTimescale != _dashboardSettings.ExamsTimescale
            || newSettings.DashboardExamsHiddenWhenNone != _dashboardSettings.ExamsHideWhenNone)
        {
            examsChanged = true;
        }

        if (tasksChanged || examsChanged)
        {
            // The feature is queried again, so losing it resolves everything back to the defaults.
            // FromSettings updates the shared settings object in place before the reloads read it.
            var canCustomizeDashboard = await this._featureService.CanUseFeatureAsync(Feature.CustomizeDashboard);

            _dashboardSettings.FromSettings(newSettings, canCustomizeDashboard);

            if (tasksChanged)
            {
                tasks.Add(this.TryRetrieveTasks());
            }

            if (examsChanged)
            {
                tasks.Add(this.TryRetrieveExams());
            }
        }

        // An empty list completes at once when nothing changed.
        await Task.WhenAll(tasks);
    }

    /// <summary>
    /// async void, so the try/catch is what keeps failures from escaping to the caller. They are
    /// logged and reported instead.
    /// </summary>
    protected override async void OnSyncCompleted(SyncCompletedEventArgs ev)
    {
        try
        {
            // Academic year changes trigger a full reload, which already covers every other
            // change, so the remaining checks are skipped.
            if (ev.AcademicYearsModified)
            {
                await this.OnAcademicYearsModified(null);
                return;
            }

            // Every modified category adds its flags into one result, so each section reloads at
            // most once per sync.
            var res = new ChangeResult();

            if (ev.SubjectsModified)
            {
                res.Combine(this.OnSubjectChange(ev.ModifiedSubjects));
            }

            if (ev.HolidaysModified)
            {
                res.Combine(this.OnHolidaysModified(ev.ModifiedHolidays));
            }

            if (ev.ClassesModified)
            {
                res.Combine(this.OnClassesModified(ev.ModifiedClasses));
            }

            if (ev.ExamsModified)
            {
                res.Combine(this.OnExamsModified(ev.ModifiedExams));
            }

            if (ev.TasksModified)
            {
                res.Combine(this.OnTasksModified(ev.ModifiedTasks));
            }

            await this.UpdateFromChangeResult(res);
        }
        catch (Exception ex)
        {
            Mvx.IoCProvider.Resolve<ILogger<DashboardViewModel>>().LogError($"Caught exception during {nameof(OnSyncCompleted)}: {ex.ToLongString()}");
            this._bugReporter.Send(ex, true, new List<String>() { nameof(DashboardViewModel), nameof(OnSyncCompleted) });
        }
    }

    /// <summary>
    /// Runs the flagged reloads one after another in a fixed order: agenda, next day, tasks, exams.
    /// Each goes through its Try guard, so a reload already running for that section is skipped.
    /// </summary>
    private async Task UpdateFromChangeResult(ChangeResult res)
    {
        if (res.ShouldUpdateAgenda)
        {
            await this.TryRetrieveEntries();
        }

        if (res.ShouldUpdateNextDay)
        {
            await this.TryRetrieveNextDay();
        }

        if (res.ShouldUpdateTasks)
        {
            await this.TryRetrieveTasks();
        }

        if (res.ShouldUpdateExams)
        {
            await this.TryRetrieveExams();
        }
    }

    #endregion
}
