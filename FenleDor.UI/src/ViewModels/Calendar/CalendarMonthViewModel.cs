/*
 * Runs a month-view calendar screen. The view model starts with three month models (previous,
 * current and next) and adds one more whenever the first or last month is selected, so the user
 * can keep paging. Selecting a month also selects a day in it. That day gets a weak subscription,
 * and the tasks due on it are loaded from the task repository. Each month model builds a grid of
 * whole weeks around its month and fills the cells with agenda entries and holidays, applied on
 * the main thread. Sync results, settings changes and entity messages mark months as needing
 * population and reload the selected month or its day's tasks when they could be affected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using FenleDor.Globalization;
using FenleDor.Messaging;
using FenleDor.ObjectModel;
using FenleDor.Scheduling;
using FenleDor.Data;
using FenleDor.Sync;
using FenleDor.Utility;
using FenleDor.Threading;
using FenleDor.UI.Navigation;
using FenleDor.UI.Navigation.Internal;
using FenleDor.UI.Utils;
using MvvmCross.WeakSubscription;
using FenleDor.UI.ViewModels.Base;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.UI.ViewModels.Calendar
{
    [Screen(BackStackEntryKey = "Calendar", BackStackPushMode = NavigationBackStackPushMode.ReplaceOnSamePush)]
    public sealed class CalendarMonthViewModel : CalendarViewModel
    {
        /// <summary>
        /// Used only by SetSelectedDayTasks, to load the tasks due on the selected day.
        /// </summary>
        private readonly ITaskRepository _taskRepository;

        private CalendarMonthModel _selectedMonth;
        private CalendarMonthModel.DayAndEntries _selectedDay;
        private ObservableCollection<FenleDor.Data.Task> _selectedDayTasks;
        private ObservableCollection<CalendarMonthModel> _months = new ObservableCollection<CalendarMonthModel>();
        private ICommand _showDayCommand;
        /// <summary>
        /// Weak subscriptions to the currently selected month and day. Each is disposed and
        /// replaced when the selection changes, so only events from the current month and day reach
        /// this view model.
        /// </summary>
        private IDisposable _selectedMonthSubscription;
        private IDisposable _selectedDaySubscription;

        public ObservableCollection<CalendarMonthModel> Months
        {
            get => _months;
            private set => SetProperty(ref _months, value);
        }

        public CalendarMonthModel SelectedMonth
        {
            get => _selectedMonth;
            set
            {
                var oldMonth = _selectedMonth;
                // SetProperty returns false for an equal value, so the old/new handling and the
                // IsSelectedPeriodCurrent notification run only on a real change.
                if (SetProperty(ref _selectedMonth, value))
                {
                    OnSelectedMonthChanged(oldMonth, value);
                    RaisePropertyChanged(() => IsSelectedPeriodCurrent);
                }
            }
        }

        /// <summary>
        /// This is true only when the selected month contains today and the selected day is today,
        /// so both selection setters raise it.
        /// </summary>
        public override bool IsSelectedPeriodCurrent => SelectedMonth?.IsCurrent == true && SelectedDay?.Day.Date == DateTime.Today;

        public CalendarMonthModel.DayAndEntries SelectedDay
        {
            get => _selectedDay;
            set
            {
                var oldDay = _selectedDay;
                if (SetProperty(ref _selectedDay, value))
                {
                    OnSelectedDayChanged(oldDay, value);
                    RaisePropertyChanged(() => SelectedDayLonelyText);
                    RaisePropertyChanged(() => IsSelectedPeriodCurrent);
                }
            }
        }

        public ObservableCollection<FenleDor.Data.Task> SelectedDayTasks
        {
            get => _selectedDayTasks;
            set
            {
                // Equals on an ObservableCollection compares references, so assigning the same
                // instance again raises no notification.
                if (Equals(SelectedDayTasks, value))
                    return;

                _selectedDayTasks = value;
                RaisePropertyChanged(() => SelectedDayTasks);
            }
        }

        /// <summary>
        /// Reached through the weak subscription made in OnSelectedDayChanged, so the empty-day
        /// text follows changes made to the selected day after it was chosen.
        /// </summary>
        private void SelectedDayOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => SelectedDayLonelyText);
        }

        public string SelectedDayLonelyText
        {
            get
            {
                var day = SelectedDay;

                // Entries stays null until the month has been populated, so no message is shown
                // before the data arrives.
                if (day?.Entries == null) return null;

                if (day.Entries.Count > 0) return null;

                // A holiday name is only shown for a day with an empty entry list. A holiday day
                // that still has entries gets no text.
                if (day.IsHoliday) return Catalog.GetString("No classes or exams, you're on holiday ({0}).").WithArgs(day.HolidayName);

                return Catalog.GetString("There are no classes or exams on this day.");
            }
        }

        /// <summary>
        /// Created on first access and then cached.
        /// </summary>
        public ICommand ShowDayCommand => _showDayCommand ?? (_showDayCommand = new MvxCommand<CalendarMonthModel.DayAndEntries>(this.ShowDay));

        private void ShowDay(CalendarMonthModel.DayAndEntries day)
        {
            this.SelectedDay = day;
        }

        public CalendarMonthViewModel(ITaskRepository taskRepository)
        {
            _taskRepository = taskRepository;

            // This is always true because _months starts empty, so every instance begins with the
            // months before, of and after today.
            if (_months.Count != 3)
            {
                var initialMonthDate = DateTimeEx.Today;

                _months = new ObservableCollection<CalendarMonthModel>
                {
                    new CalendarMonthModel(initialMonthDate.AddMonths(-1)),
                    new CalendarMonthModel(initialMonthDate),
                    new CalendarMonthModel(initialMonthDate.AddMonths(1))
                };
            }

            // Assigned to the field, not the setter, so no selection work runs here. Start
            // completes that work by calling OnSelectedMonthChanged.
            _selectedMonth = _months[1];
        }

        public override void Start()
        {
            base.Start();

            // A date passed through navigation wins. Otherwise the view centres on today.
            var date = this.NavDate ?? DateTime.Today;

            // Re-centres the three months on the chosen date. Each MonthStart setter that changes
            // the value rebuilds that month's days through Invalidate.
            this.Months[1].MonthStart = date.StartOfMonth();
            this.Months[0].MonthStart = this.Months[1].MonthStart.AddMonths(-1);
            this.Months[2].MonthStart = this.Months[1].MonthStart.AddMonths(1);

            // We want to update titles for current/adjacent months
            if (this.SelectedMonth != null)
            {
                // The constructor already set SelectedMonth, so this branch normally runs. Passing
                // date selects that day instead of today.
                OnSelectedMonthChanged(null, this.SelectedMonth, date);
            }
            else
            {
                this.SelectedMonth = this.Months[1];
            }

            // SelectedDay should have been re-set by OnSelectedMonthChanged
            RaisePropertyChanged(() => SelectedDayLonelyText);

            // We don't need to wait for these to populate, it can happen in the background.
            Task.Delay(750).ContinueWith(ignored =>
            {
                // The neighbouring months are filled after a 750 ms delay and never awaited, so
                // the selected month loads first.
                this.Months[2].PopulateAsync();
                this.Months[0].PopulateAsync();
            });
        }

        /// <summary>
        /// Falls back to today when no month is selected.
        /// </summary>
        public override DateTime PeriodStart => SelectedMonth?.MonthStart ?? DateTimeEx.Today;

        protected override void SetPageTitle()
        {
            // The format gives the abbreviated month name followed by the four-digit year.
            this.PageTitle = SelectedMonth == null ? "Calendar" : this.PeriodStart.ToString("MMM yyyy");
        }

        protected override async Task SwitchView()
        {
            // Passes the month's selected day so the week view opens on it.
            await this.ShowViewModel<CalendarWeekViewModel>(SelectedMonth == null ? null : new NavObject
            {
                Date = SelectedMonth.SelectedDay.Day
            });
        }

        protected override void ViewCurrentPeriod()
        {
            ViewPeriod(DateTime.Today);
        }

        protected override void ViewNextPeriod()
        {
            // Stays in range because OnSelectedMonthChanged appends a month whenever the last one
            // becomes selected.
            this.SelectedMonth = this.Months[this.Months.IndexOf(this.SelectedMonth) + 1];
        }

        protected override void ViewPreviousPeriod()
        {
            // Stays in range because selecting index 0 inserts a new month before it, which moves
            // the selection to index 1.
            this.SelectedMonth = this.Months[this.Months.IndexOf(this.SelectedMonth) - 1];
        }

        /// <summary>
        /// If the target month is already in Months, it is either selected or, when it already is
        /// selected, the day inside it is chosen. Otherwise every month is re-dated around the
        /// selected slot.
        /// </summary>
        private void ViewPeriod(DateTime date)
        {
            var monthStart = date.StartOfMonth();
            var matchingMonth = this.Months.FirstOrDefault(w => w.MonthStart == monthStart);

            if (matchingMonth != null)
            {
                if (this.SelectedMonth.MonthStart != matchingMonth.MonthStart)
                {
                    // The setter's OnSelectedMonthChanged picks today if today is in that month,
                    // otherwise the month's first day, rather than date.
                    this.SelectedMonth = matchingMonth;
                    return;
                }

                SetSelectedDay(date.Date);
                return;
            }

            CalendarMonthModel selectedMonth = this.SelectedMonth;

            var selectedMonthIndex = this.Months.IndexOf(selectedMonth);

            selectedMonth.MonthStart = monthStart;

            for (var i = selectedMonthIndex - 1; 0 <= i; i--)
            {
                // Example: with four months, the selected index 2 and a June target, index 1
                // becomes May, index 0 becomes April and index 3 becomes July.
                this.Months[i].MonthStart = selectedMonth.MonthStart.AddMonths(-(selectedMonthIndex - i));
            }

            for (var i = selectedMonthIndex + 1; i < this.Months.Count; i++)
            {
                this.Months[i].MonthStart = selectedMonth.MonthStart.AddMonths(i - selectedMonthIndex);
            }

            // Called directly because SelectedMonth still holds the same object, so its setter
            // would not fire. This refreshes the title, day, subscription and population for the
            // new dates.
            OnSelectedMonthChanged(null, selectedMonth);
        }

        private void OnSelectedMonthChanged(CalendarMonthModel oldMonth, CalendarMonthModel newMonth, DateTime? selectedDayDate = null)
        {
            // Drops the previous month's subscription first, so late events from it no longer
            // reach this view model.
            if (_selectedMonthSubscription != null)
            {
                _selectedMonthSubscription.Dispose();
                _selectedMonthSubscription = null;
            }

            if (newMonth != null)
            {
                this.SetPageTitle();

                // SetSelectedDay falls back to the month's first day when the target date lies
                // outside the new month.
                SetSelectedDay(selectedDayDate ?? DateTime.Today);

                // Forwards the month's own SelectedDay changes into this view model's SelectedDay.
                _selectedMonthSubscription = newMonth.WeakSubscribe(SelectedMonthOnPropertyChanged);

                newMonth.EnsurePopulated();

                var newMonthIndex = this.Months.IndexOf(newMonth);

                // Grows the window at whichever end was reached. Example: with three months,
                // selecting index 2 appends a fourth. This class never removes months, so Months
                // only grows.
                if (newMonthIndex == this.Months.Count - 1)
                {
                    var nextMonth = new CalendarMonthModel(newMonth.MonthStart.AddMonths(1));
                    this.Months.Add(nextMonth);
                    nextMonth.PopulateAsync();
                }
                else if (newMonthIndex == 0)
                {
                    var previousMonth = new CalendarMonthModel(newMonth.MonthStart.AddMonths(-1));
                    // Inserting at 0 shifts every existing month's index up by one, including the
                    // selected one.
                    this.Months.Insert(0, previousMonth);
                    previousMonth.PopulateAsync();
                }
            }
        }

        private void SelectedMonthOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var month = (CalendarMonthModel)sender;
            // The identity check ignores events from a month that is no longer selected.
            if (e.PropertyName == nameof(CalendarMonthModel.SelectedDay) && month == this.SelectedMonth)
            {
                this.SelectedDay = month.SelectedDay;
            }
        }

        private void OnSelectedDayChanged(CalendarMonthModel.DayAndEntries oldDay, CalendarMonthModel.DayAndEntries newDay)
        {
            if (_selectedDaySubscription != null)
            {
                _selectedDaySubscription.Dispose();
                _selectedDaySubscription = null;
            }

            if (newDay != null)
            {
                _selectedDaySubscription = newDay.WeakSubscribe(SelectedDayOnPropertyChanged);
            }

            this.SetSelectedDayTasks();
        }

        /// <summary>
        /// Fire-and-forget. The collection is assigned whenever the repository call completes, and
        /// callers do not wait for it.
        /// </summary>
        private async void SetSelectedDayTasks()
        {
            // Clears the list when no day is selected.
            this.SelectedDayTasks = SelectedDay == null ? null : (await _taskRepository.GetByDueDateAsync(SelectedDay.Day)).ToObservableCollection();
        }

        private void SetSelectedDay(DateTime targetDate)
        {
            if (SelectedMonth == null)
            {
                this.SelectedDay = null;
                return;
            }

            // Picks the cell for targetDate when it lies in the selected month, otherwise the
            // month's first day. The match compares Day.Date with targetDate exactly, so
            // targetDate must carry no time of day.
            this.SelectedDay = SelectedMonth.MonthStart.IsSame(targetDate, DateTimeComparison.Month) ? SelectedMonth.Days.First(x => x.Day.Date == targetDate) : SelectedMonth.Days.First(x => x.Day.Date == SelectedMonth.MonthStart.Date);

            // Syncs the month's own selection, which sets the IsSelected flags. The resulting
            // event sets SelectedDay to the same value again, which does nothing.
            this.SelectedMonth.SelectedDay = this.SelectedDay;
        }

        protected override void OnSyncCompleted(SyncCompletedEventArgs e)
        {
            // Skips everything when the sync changed no user data.
            if (!e.HasAnyUserDataChanged)
                return;

            foreach (var month in Months)
            {
                // Changed settings can alter the grid layout, so months are rebuilt rather than
                // only repopulated.
                if (e.UserSettingsModified)
                    month.Invalidate();

                month.SetNeedsPopulating();
            }

            if (this.SelectedMonth != null)
                this.SelectedMonth.EnsurePopulated();

            if (this.SelectedDayTasks == null)
                return;

            // Reloads when any modified task is already listed or falls due on the selected day.
            if (e.TasksModified && e.ModifiedTasks.Any(x => SelectedDayTasks.Any(y => y.Guid == x.Guid) || x.DueDate.Date == this.SelectedDay.Day))
            {
                this.SetSelectedDayTasks();
            }
        }

        protected override void SubscribeToMessages(IMvxMessenger messenger)
        {
            base.SubscribeToMessages(messenger);

            // Each handler is registered for delivery on the thread that subscribes.
            this.On<TimetableSettingsChangedEventMessage>(OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<Subject>>(OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<FenleDor.Data.Class>>(OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<FenleDor.Data.Task>>(OnMessage, Thread.CurrentThread);
            this.On<EntityEventMessage<FenleDor.Data.Exam>>(OnMessage, Thread.CurrentThread);
        }

        protected override void OnUserSettingsChanged(UserSettingsChangedEventMessage message)
        {
            base.OnUserSettingsChanged(message);

            // The first day of the week decides the grid layout, so every month is rebuilt. Only
            // the selected month is loaded at once.
            if (message.FirstDayChanged)
            {
                foreach (var m in this.Months)
                {
                    m.Invalidate();
                    m.SetNeedsPopulating();
                }

                SelectedMonth?.EnsurePopulated();
            }
        }

        private void OnMessage(TimetableSettingsChangedEventMessage message)
        {
            // Timetable settings can change entries in any month. All months are marked, but only
            // the selected one is loaded now.
            this.Months.Apply(m => m.SetNeedsPopulating());

            if (this.SelectedMonth != null)
                this.SelectedMonth.EnsurePopulated();
        }

        private void OnMessage(EntityEventMessage<Subject> message)
        {
            this.Months.Apply(m => m.SetNeedsPopulating());

            if (this.SelectedMonth != null)
                this.SelectedMonth.EnsurePopulated();
        }

        private void OnMessage(EntityEventMessage<FenleDor.Data.Class> message)
        {
            // A null entity is treated as possibly affecting the month. Otherwise the selected
            // month reloads only if the class can be scheduled within its grid range.
            if (SelectedMonth != null
                && (message.Entity == null || message.Entity.CanScheduleForRange(SelectedMonth.CalendarStart, SelectedMonth.CalendarEnd))
            )
            {
                SelectedMonth.SetNeedsPopulating();
                SelectedMonth.EnsurePopulated();
            }

            // Mark non-selected months as needing refresh
            this.Months.Where(m => m != SelectedMonth).Apply(m => m.SetNeedsPopulating());
        }

        private void OnMessage(EntityEventMessage<FenleDor.Data.Task> message)
        {
            // Nothing to refresh until a day and its task list exist.
            if (SelectedDayTasks == null || SelectedDay == null)
                return;

            // If the task was added or due date on this day or the task was deleted which was on this day
            if (message.Entity == null || message.Entity.DueDate.Date == SelectedDay.Day.Date || SelectedDayTasks.Any(x => x.Guid == message.Entity.Guid))
            {
                this.SetSelectedDayTasks();
            }
        }

        private void OnMessage(EntityEventMessage<Exam> message)
        {
            if (SelectedMonth != null)
            {
                // Reloads only when the exam date falls inside the grid range, including the days
                // borrowed from neighbouring months.
                if (message.Entity == null || message.Entity.Date.Date.IsBetween(SelectedMonth.CalendarStart, SelectedMonth.CalendarEnd, DateTimeComparison.Day))
                {
                    SelectedMonth.SetNeedsPopulating();
                    SelectedMonth.EnsurePopulated();
                }
            }

            // Mark non-selected months as needing refresh
            this.Months.Where(m => m != SelectedMonth).Apply(m => m.SetNeedsPopulating());
        }
    }

    /// <summary>
    /// Holds one month's grid of day cells. Invalidate rebuilds the grid whenever MonthStart
    /// changes, and PopulateAsyncImpl fills it with agenda data.
    /// </summary>
    public class CalendarMonthModel : CalendarPeriodModel
    {
        private DateTime _monthStart;
        private DayAndEntries _selectedDay;

        /// <summary>
        /// Static, so every month model shares one lock, which is exposed through the Lock
        /// override.
        /// </summary>
        private static readonly AsyncLock _lock = new AsyncLock(false);
        protected override AsyncLock Lock => _lock;

        private readonly ILogger _log = Mvx.IoCProvider.Resolve<ILoggerProvider>().CreateLogger("CalendarMonthModel");

        public DateTime MonthStart
        {
            get => _monthStart;
            set
            {
                // Normalised, so any date in the same month stores the same value, raises nothing
                // and keeps the current Days.
                value = value.StartOfMonth();

                if (SetProperty(ref _monthStart, value))
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// First and last dates of the grid, set by Invalidate. They are the range for fetching
        /// agenda data and for the entity-message checks.
        /// </summary>
        public DateTime CalendarStart { get; private set; }

        public DateTime CalendarEnd { get; private set; }

        public IList<DayAndEntries> Days { get; private set; }

        public DayAndEntries SelectedDay
        {
            get => _selectedDay;
            set
            {
                // Same value: skip the notification and the flag updates.
                if (Equals(_selectedDay, value))
                    return;

                _selectedDay = value;

                RaisePropertyChanged(() => SelectedDay);

                if (this.Days != null)
                {
                    // Flags at most one cell. None is flagged when value is null or not in Days.
                    this.Days.Apply(x =>
                    {
                        x.IsSelected = x == value;
                    });
                }
            }
        }

        public bool IsCurrent => MonthStart.IsSame(DateTimeEx.Today, DateTimeComparison.Month);

        public class DayAndEntries : BindableBase
        {
            public DateTime Day { get; private set; }
            public int DayOfWeek { get; private set; }
            /// <summary>
            /// Zero-based row index in the grid. It increases at each first day of the week.
            /// </summary>
            public int CalendarWeek { get; private set; }
            /// <summary>
            /// True for the leading and trailing cells that belong to neighbouring months.
            /// </summary>
            public bool IsOtherMonth { get; set; }
            public bool IsCurrent => Day.Date == DateTimeEx.Today;

            public bool IsSelected { get; internal set; }

            public IList<AgendaEntry> Entries { get; set; }

            public bool IsHoliday { get; set; }

            public string HolidayName { get; set; }

            public DayAndEntries(DateTime date, int calendarWeek)
            {
                this.Day = date;
                // Cast from System.DayOfWeek, so Sunday is 0.
                this.DayOfWeek = (int)date.DayOfWeek;
                this.CalendarWeek = calendarWeek;
            }
        }

        public CalendarMonthModel(DateTime monthStart)
        {
            this.MonthStart = monthStart;
        }

        /// <summary>
        /// Rebuilds Days from MonthStart as whole weeks. It always ends by marking the month as
        /// needing population, because the new cells carry no entries.
        /// </summary>
        public void Invalidate()
        {
            _log.LogTrace("CalendarMonth: Invalidate Called");

            var newDays = new List<DayAndEntries>(42);

            // A default MonthStart yields an empty Days and leaves CalendarStart and CalendarEnd
            // unchanged.
            if (this.MonthStart != default(DateTime))
            {
                var startOfWeek = this.MonthStart.StartOfWeek();
                var endOfWeek = this.MonthStart.EndOfMonth().EndOfWeek();

                // Counts the week rows that touch the month. Example: a 28-day month starting on
                // the first day of the week gives about 27 days / 7, rounded up to 4, so a week is
                // added both before and after. A 5-row month only gets one after, so each case
                // ends at six rows, matching the 42-cell capacity.
                var weeksCount = Math.Ceiling(((endOfWeek - startOfWeek).TotalDays / 7d));

                if (weeksCount < 5)
                {
                    startOfWeek = startOfWeek.AddWeeks(-1);
                }

                if (weeksCount < 6)
                {
                    endOfWeek = endOfWeek.AddWeeks(1);
                }

                var currentDay = startOfWeek;

                // Starts at -1 so the opening first-day-of-week cell raises it to 0.
                for (var calendarWeek = -1; currentDay <= endOfWeek; currentDay = currentDay.AddDays(1))
                {
                    if (currentDay.DayOfWeek == DateTimeFormat.FirstDayOfWeek)
                    {
                        calendarWeek++;
                    }

                    newDays.Add(new DayAndEntries(currentDay, calendarWeek)
                    {
                        IsOtherMonth = currentDay.Month != this.MonthStart.Month
                    });
                }


                // The grid bounds include the padding weeks, so fetches cover every visible cell.
                this.CalendarStart = startOfWeek;
                this.CalendarEnd = endOfWeek;
            }

            this.Days = newDays;

            this.SetNeedsPopulating();
            _log.LogTrace("CalendarMonth: Invalidate Complete");
        }

        protected override async Task PopulateAsyncImpl()
        {
            _log.LogTrace("CalendarMonth: Populate Called");

            // Fetches agenda days for the whole grid range, including the neighbouring months'
            // days.
            var agendaDays = await Mvx.IoCProvider.Resolve<IAgendaScheduler>().GetByDayForDateRangeAsync(this.CalendarStart, this.CalendarEnd);

            // Entries are sorted by start time before switching to the main thread.
            var days = agendaDays.Select(x => new { Entries = x.Entries.OrderBy(y => y.StartTime).ToList(), x.IsHoliday, x.Holiday }).ToList();

            // The cell properties are bound by the UI, so they are assigned on the main thread.
            await Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() =>
            {
                // Pairs the i-th fetched day with the i-th cell, so the scheduler's result must
                // match the grid in order and count.
                for (var i = 0; i < this.Days.Count; i++)
                {
                    var day = days[i];
                    var dayModel = this.Days[i];

                    dayModel.Entries = day.Entries;
                    dayModel.IsHoliday = day.IsHoliday;
                    dayModel.HolidayName = day.Holiday?.Name;
                }

                _log.LogTrace("CalendarMonth: CalendarMonth UI Populated");
            }, true);

            _log.LogTrace("CalendarMonth: CalendarMonth Complete");
        }
    }
}
