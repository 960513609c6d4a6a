using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Data.Store;

namespace FenleDor.Scheduling
{
    /// <summary>
    ///     Schedules one-off classes on their date and recurring classes on the days of their
    ///     times (by weekday, rotation week or rotation day) within their dates, term or year.
    ///     A holiday cancels the recurring classes of its year; one that pushes the schedule
    ///     also holds the rotation still. Exams are entries on their date.
    /// </summary>
    public class AgendaScheduler : IAgendaScheduler
    {
        /// <summary>
        ///     How far ahead <see cref="GetNextScheduledDayAsync"/> looks.
        /// </summary>
        private const int NextDaySearchDays = 366;

        /// <summary>
        ///     A week rotation skips a week only when pushing holidays take this many of its days.
        /// </summary>
        private const int PushedWeekMinimumDays = 5;

        private readonly IClassRepository _classRepository;
        private readonly IExamRepository _examRepository;
        private readonly IAcademicYearRepository _academicYearRepository;
        private readonly ITaskRepository _taskRepository;
        private readonly ISingletonDataStore _singletonDataStore;

        public AgendaScheduler(IClassRepository classRepository, IExamRepository examRepository,
            IAcademicYearRepository academicYearRepository, ITaskRepository taskRepository, ISingletonDataStore singletonDataStore)
        {
            _classRepository = classRepository;
            _examRepository = examRepository;
            _academicYearRepository = academicYearRepository;
            _taskRepository = taskRepository;
            _singletonDataStore = singletonDataStore;
        }

        public async Task<IEnumerable<AgendaEntry>> GetForDateAsync(DateTime date)
        {
            return (await GetDaysAsync(date, date, AgendaSchedulerOptions.None)).Single().Entries;
        }

        /// <summary>
        ///     Also counts, for each class, the tasks of its subject due that day or overdue.
        /// </summary>
        public async Task<AgendaDay> GetDayForDateAsync(DateTime date, AgendaSchedulerOptions options = AgendaSchedulerOptions.None)
        {
            var day = (await GetDaysAsync(date, date, options)).Single();

            foreach (var entry in day.Entries.Where(e => e.IsClass))
            {
                var counts = await _taskRepository.GetCountsForScheduledClassAsync((ScheduledClass)entry.Base);

                entry.TasksOverdue = counts.Overdue;
                entry.TasksIncomplete = counts.Incomplete;
                entry.TasksComplete = counts.Complete;
            }

            return day;
        }

        public async Task<IEnumerable<AgendaDay>> GetByDayForDateRangeAsync(DateTime startDate, DateTime endDate)
        {
            return await GetDaysAsync(startDate, endDate, AgendaSchedulerOptions.None);
        }

        private async Task<IList<AgendaDay>> GetDaysAsync(DateTime startDate, DateTime endDate, AgendaSchedulerOptions options)
        {
            var source = await LoadAsync(startDate.Date, endDate.Date);

            return Dates(startDate, endDate).Select(d => GetDay(source, d, options)).ToList();
        }

        public async Task<NextDay> GetNextScheduledDayAsync(DateTime now)
        {
            var today = now.Date;
            var source = await LoadAsync(today.AddDays(1), today.AddDays(NextDaySearchDays));

            var day = Dates(today.AddDays(1), today.AddDays(NextDaySearchDays))
                .Select(d => GetDay(source, d, AgendaSchedulerOptions.SuppressClassesWhenHoliday))
                .FirstOrDefault(d => d.Entries.Any());

            return day == null ? null : new NextDay(GetNextDayType(source, today, day.Date), day.Date);
        }

        private async Task<AgendaSource> LoadAsync(DateTime startDate, DateTime endDate)
        {
            var classes = await _classRepository.GetAllNonDeletedAsync();
            var years = await _academicYearRepository.GetAllNonDeletedAsync();
            var exams = await _examRepository.GetForDateRangeAsync(startDate, endDate.EndOfDay());
            var timetable = await TimetableSettings.Get(_singletonDataStore);

            return new AgendaSource(classes.Where(HasSubject).ToList(), years.ToList(), timetable, exams.Where(HasSubject).ToList());
        }

        private AgendaDay GetDay(AgendaSource source, DateTime date, AgendaSchedulerOptions options)
        {
            var holidays = source.Years.SelectMany(NonDeletedHolidays).Where(h => IsIn(date, h)).ToList();
            var entries = new List<AgendaEntry>();

            foreach (var cls in source.Classes)
            {
                if (cls.IsOneOff)
                {
                    if (cls.Date.Value.Date == date && (!holidays.Any() || !options.HasFlag(AgendaSchedulerOptions.SuppressClassesWhenHoliday)))
                    {
                        entries.Add(new AgendaEntry(ScheduledClass.FromClass(cls)));
                    }

                    continue;
                }

                var schedule = GetSchedule(source, cls);
                var year = schedule as AcademicYear ?? (schedule as AcademicTerm)?.Year;

                if (holidays.Any(h => year == null || h.YearGuid == year.Guid) || !IsWithinDates(cls, schedule, date)) continue;

                entries.AddRange(cls.Times
                    .Where(t => OccursOn(t, year, source.Timetable, date))
                    .Select(t => new AgendaEntry(new ScheduledClass(cls, t, date))));
            }

            entries.AddRange(source.Exams.Where(e => e.Date.Date == date).Select(e => new AgendaEntry(e)));

            SetConflicts(entries);

            return new AgendaDay(date, entries, holidays.FirstOrDefault());
        }

        /// <summary>
        ///     A class of a deleted subject is left out, as are its exams.
        /// </summary>
        private static bool HasSubject(SubjectDependentEntity entity)
        {
            return entity.Subject != null && entity.Subject.DeletedAt == null;
        }

        /// <summary>
        ///     The class's term or year, or else its subject's.
        /// </summary>
        private static IAcademicSchedule GetSchedule(AgendaSource source, Class cls)
        {
            var scheduleGuid = cls.ScheduleGuid ?? cls.Subject.ScheduleGuid;

            return source.Years
                .SelectMany(y => y.Terms.Cast<IAcademicSchedule>().Prepend(y))
                .FirstOrDefault(s => s.Guid == scheduleGuid);
        }

        /// <summary>
        ///     The class's own start and end dates, each falling back to its schedule's, bound it
        ///     when both are known.
        /// </summary>
        private static bool IsWithinDates(Class cls, IAcademicSchedule schedule, DateTime date)
        {
            var start = cls.StartDate ?? schedule?.StartDate;
            var end = cls.EndDate ?? schedule?.EndDate;

            return start == null || end == null || date.IsBetween(start.Value, end.Value, DateTimeComparison.Day);
        }

        /// <summary>
        ///     A time with rotation days occurs on those days of the rotation. Otherwise it occurs
        ///     on its weekdays, and, when it has a rotation week (0 is every week), only in that
        ///     week while a week rotation is in use. The rotation is the year's, or the
        ///     timetable's for a class without a year.
        /// </summary>
        private bool OccursOn(ClassTime time, AcademicYear year, TimetableSettings timetable, DateTime date)
        {
            if (time.RotationDays.HasValue)
            {
                var day = year != null
                    ? GetRotationDayForDate(year, date)
                    : (timetable.IsDayRotation ? timetable.GetDayForDate(date) : null);

                return day.HasValue && ((int)time.RotationDays.Value & (1 << (day.Value - 1))) != 0;
            }

            if (!IsIn(time.Days.GetValueOrDefault(), date)) return false;

            if (time.RotationWeek.GetValueOrDefault() == 0) return true;

            var week = year != null
                ? GetRotationWeekForDate(year, date)
                : (timetable.IsWeekRotation ? timetable.GetWeekForDate(date) : (int?)null);

            return week == null || week == time.RotationWeek;
        }

        /// <summary>
        ///     Week 1 is the week the year starts in; each later week moves the rotation on,
        ///     except a week that pushing holidays take at least
        ///     <see cref="PushedWeekMinimumDays"/> days of.
        /// </summary>
        public int? GetRotationWeekForDate(AcademicYear year, DateTime date)
        {
            if (!year.Scheduling.IsWeekRotation || !IsIn(date, year)) return null;

            var pushing = PushingHolidays(year);
            var weekCount = year.Scheduling.WeekCount ?? TimetableSettings.DefaultRotationWeekCount;
            var weeks = 0;

            for (var week = year.StartDate.StartOfWeek(); week < date.StartOfWeek(); week = week.AddWeeks(1))
            {
                if (Dates(week, week.AddDays(6)).Count(d => IsIn(d, pushing)) < PushedWeekMinimumDays) weeks++;
            }

            return weeks % weekCount + 1;
        }

        /// <summary>
        ///     Day 1 is the year's first school day; each later school day moves the rotation on,
        ///     except one in a pushing holiday.
        /// </summary>
        public int? GetRotationDayForDate(AcademicYear year, DateTime date)
        {
            // Only the year is given here, so a year without days of its own counts weekdays.
            var days = year.Scheduling.Days ?? DaysOfWeek.Weekdays;

            if (!year.Scheduling.IsDayRotation || !IsIn(date, year) || !IsIn(days, date)) return null;

            var pushing = PushingHolidays(year);
            var dayCount = year.Scheduling.DayCount ?? TimetableSettings.DefaultRotationDayCount;

            var schoolDays = Dates(year.StartDate, date.AddDays(-1))
                .Count(d => IsIn(days, d) && !IsIn(d, pushing));

            return schoolDays % dayCount + 1;
        }

        private static NextDayType GetNextDayType(AgendaSource source, DateTime today, DateTime date)
        {
            if (date == today.AddDays(1)) return NextDayType.NextDay;

            var between = Dates(today.AddDays(1), date.AddDays(-1)).ToList();
            var year = source.Years.FirstOrDefault(y => IsIn(date, y));

            if (year != null)
            {
                if (!IsIn(today, year)) return NextDayType.NextAcademicYear;

                var term = year.Terms.FirstOrDefault(t => IsIn(date, t));

                if (term != null && !IsIn(today, term)) return NextDayType.NextTerm;

                if (between.Any(d => IsIn(d, NonDeletedHolidays(year)))) return NextDayType.NextDayBack;
            }

            var schoolDays = year?.Scheduling.Days ?? source.Timetable.Days;

            if (!between.Any(d => IsIn(schoolDays, d))) return NextDayType.AfterWeekend;

            return year != null ? NextDayType.FurtherInTerm : NextDayType.None;
        }

        /// <summary>
        ///     Gives each entry the number of other entries it overlaps, and its place among them
        ///     by start time, so a calendar can set them side by side.
        /// </summary>
        private static void SetConflicts(IList<AgendaEntry> entries)
        {
            foreach (var entry in entries)
            {
                var overlapping = entries.Where(x => x != entry && x.StartTime < entry.EndTime && entry.StartTime < x.EndTime).ToList();

                entry.ConflictCount = overlapping.Count;
                entry.ConflictIndex = overlapping.Count(x => x.StartTime < entry.StartTime
                    || (x.StartTime == entry.StartTime && entries.IndexOf(x) < entries.IndexOf(entry)));
            }
        }

        private static IEnumerable<Holiday> NonDeletedHolidays(AcademicYear year)
        {
            return year.Holidays.Where(h => h.DeletedAt == null);
        }

        private static List<Holiday> PushingHolidays(AcademicYear year)
        {
            return NonDeletedHolidays(year).Where(h => h.PushesSchedule).ToList();
        }

        private static bool IsIn(DaysOfWeek days, DateTime date)
        {
            return (days & date.DayOfWeek.ToFlag()) != DaysOfWeek.None;
        }

        private static bool IsIn(DateTime date, DateRangeEntity range)
        {
            return date.IsBetween(range.StartDate, range.EndDate, DateTimeComparison.Day);
        }

        private static bool IsIn(DateTime date, IEnumerable<Holiday> holidays)
        {
            return holidays.Any(h => IsIn(date, h));
        }

        /// <summary>
        ///     Every date from start to end, both included; none when end is before start.
        /// </summary>
        private static IEnumerable<DateTime> Dates(DateTime start, DateTime end)
        {
            for (var d = start.Date; d <= end.Date; d = d.AddDays(1))
            {
                yield return d;
            }
        }
    }
}
