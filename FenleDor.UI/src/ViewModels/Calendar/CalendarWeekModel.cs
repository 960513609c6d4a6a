using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using MvvmCross;
using MvvmCross.Base;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Data.Store;
using FenleDor.Scheduling;
using FenleDor.Threading;

namespace FenleDor.UI.ViewModels.Calendar
{
    /// <summary>
    /// One page of the week calendar: the days from WeekStart with their entries and holidays,
    /// the rotation week and the time of the earliest entry (where the page first scrolls to).
    /// </summary>
    public class CalendarWeekModel : CalendarPeriodModel
    {
        /// <summary>
        /// Shared by every week model, so populates run one at a time.
        /// </summary>
        private static readonly AsyncLock _lock = new AsyncLock(false);
        protected override AsyncLock Lock => _lock;

        private DateTime _weekStart;
        private short? _currentRotationWeek;
        private TimeSpan? _initialTime;
        private IList<CalendarMonthModel.DayAndEntries> _days = new List<CalendarMonthModel.DayAndEntries>();

        public DateTime WeekStart
        {
            get => _weekStart;
            set
            {
                if (SetProperty(ref _weekStart, value))
                {
                    this.SetNeedsPopulating();
                    RaisePropertyChanged(() => WeekEnd);
                    RaisePropertyChanged(() => IsCurrentWeek);
                }
            }
        }

        public DateTime WeekEnd => WeekStart.AddDays(6);

        public bool IsCurrentWeek => DateTimeEx.Today.IsBetween(WeekStart, WeekEnd, DateTimeComparison.Day);

        public short? CurrentRotationWeek
        {
            get => _currentRotationWeek;
            private set => SetProperty(ref _currentRotationWeek, value);
        }

        public TimeSpan? InitialTime
        {
            get => _initialTime;
            private set => SetProperty(ref _initialTime, value);
        }

        public IList<CalendarMonthModel.DayAndEntries> Days
        {
            get => _days;
            private set
            {
                if (SetProperty(ref _days, value))
                {
                    RaisePropertyChanged(() => Entries);
                }
            }
        }

        /// <summary>
        /// The entries of all seven days, which the week page places by their day and time.
        /// </summary>
        public IList<AgendaEntry> Entries => Days.SelectMany(d => d.Entries).ToList();

        /// <summary>
        /// Moves WeekStart back to the first day of its week, e.g. after the first day of the week
        /// setting changed.
        /// </summary>
        public void EnsureWeekStartIsWeekStart()
        {
            this.WeekStart = this.WeekStart.StartOfWeek();
        }

        protected override async Task PopulateAsyncImpl()
        {
            var start = this.WeekStart;
            var scheduler = Mvx.IoCProvider.Resolve<IAgendaScheduler>();

            var agendaDays = await scheduler.GetByDayForDateRangeAsync(start, start.AddDays(6));

            var days = agendaDays.Select(d => new CalendarMonthModel.DayAndEntries(d.Date, 0)
            {
                Entries = d.Entries.OrderBy(e => e.StartTime).ToList(),
                IsHoliday = d.IsHoliday,
                HolidayName = d.Holiday?.Name
            }).ToList();

            var initialTime = days.SelectMany(d => d.Entries).Select(e => (TimeSpan?)e.StartTime.TimeOfDay).Min();
            var rotationWeek = await GetRotationWeekAsync(scheduler, start);

            // Bound properties are set on the main thread.
            await Mvx.IoCProvider.Resolve<IMvxMainThreadAsyncDispatcher>().ExecuteOnMainThreadAsync(() =>
            {
                this.Days = days;
                this.CurrentRotationWeek = rotationWeek;
                this.InitialTime = initialTime;
            }, true);
        }

        /// <summary>
        /// The rotation week of the academic year the week falls in, else of the old timetable
        /// settings; null without week rotation.
        /// </summary>
        private static async Task<short?> GetRotationWeekAsync(IAgendaScheduler scheduler, DateTime weekStart)
        {
            var schedule = await Mvx.IoCProvider.Resolve<IAcademicYearRepository>().GetClosestScheduleToDateAsync(weekStart);
            var year = schedule as AcademicYear ?? (schedule as AcademicTerm)?.Year;

            if (year != null && weekStart.IsBetween(year.StartDate, year.EndDate, DateTimeComparison.Day))
            {
                return (short?)scheduler.GetRotationWeekForDate(year, weekStart);
            }

            var timetable = await TimetableSettings.Get(Mvx.IoCProvider.Resolve<ISingletonDataStore>());

            return timetable.IsWeekRotation ? (short?)timetable.GetWeekForDate(weekStart) : null;
        }
    }
}
