/*
 * Tests AgendaScheduler against temporary storage. Each test saves a year, its terms, holidays,
 * classes and exams through the repositories, then asks the scheduler which entries fall on which
 * days. Every year here starts on YearStart (a Monday) and runs on weekdays only. It carries both
 * a two-week rotation and a three-day rotation, so the mode passed to AddYearAsync picks which one
 * counts. AddClassAsync gives each class a subject of its own, so an entry's title names its
 * class. xUnit builds a new instance for every test, so every test gets new storage and a new
 * scheduler.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Scheduling;
using FenleDor.Sync;
using FenleDor.Tests.TestSupport;
using MvvmCross;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.Scheduling
{
    public class AgendaSchedulerTests : IDisposable
    {
        // A Monday; the year runs to Friday 18 July 2031.
        private static readonly DateTime YearStart = new DateTime(2030, 9, 2);

        /// <summary>
        /// Disposed after each test. Its DataStore is handed to the scheduler along with the
        /// repositories.
        /// </summary>
        private readonly TempStorage _storage = new TempStorage();
        private readonly AcademicYearRepository _years = new AcademicYearRepository();
        private readonly SubjectRepository _subjects = new SubjectRepository();
        private readonly ClassRepository _classes = new ClassRepository();
        private readonly ExamRepository _exams = new ExamRepository();
        /// <summary>
        /// Built in the constructor, after the sync service is registered and the current user is
        /// set.
        /// </summary>
        private readonly AgendaScheduler _scheduler;

        /// <summary>
        /// Registers the sync service with the MvvmCross container and sets User.Current before the
        /// scheduler is built. Both are static state, which every test's constructor sets again.
        /// </summary>
        public AgendaSchedulerTests()
        {
            // Signed out, so the sync that every change requests does nothing.
            Mvx.IoCProvider.RegisterSingleton<ISyncService>(new SyncService(null, _storage.DataStore, _storage.DataStore, new UserStore(_storage), _storage, null));
            User.Current = new User { Id = 7 };
            _scheduler = new AgendaScheduler(_classes, _exams, _years, new TaskRepository(), _storage.DataStore);
        }

        /// <summary>
        /// xUnit calls this after each test, so no test sees another's stored data.
        /// </summary>
        public void Dispose()
        {
            _storage.Dispose();
        }

        /// <summary>
        /// The year runs from YearStart to its end date on weekdays. WeekCount is used in week
        /// rotation and DayCount in day rotation. Returns the object it saved, so tests can read
        /// its Guid and Terms.
        /// </summary>
        private async System.Threading.Tasks.Task<AcademicYear> AddYearAsync(TimetableMode mode, params AcademicTerm[] terms)
        {
            var year = new AcademicYear
            {
                Name = "2030/31",
                StartDate = YearStart,
                EndDate = new DateTime(2031, 7, 18),
                Scheduling = new AcademicYearScheduling { Mode = mode, WeekCount = 2, DayCount = 3, Days = DaysOfWeek.Weekdays }
            };
            terms.ToList().ForEach(year.AddTerm);
            await _years.AddOrUpdateAsync(year);
            return year;
        }

        /// <summary>
        /// A holiday covers start to end inclusive: a holiday whose start equals its end still
        /// makes that day a holiday. The pushes flag sets PushesSchedule, which holds the rotation
        /// count over the holiday's days.
        /// </summary>
        private async System.Threading.Tasks.Task AddHolidayAsync(AcademicYear year, DateTime start, DateTime end, bool pushes = false)
        {
            await _years.AddOrUpdateHolidayAsync(year, new Holiday { Name = "Holiday", StartDate = start, EndDate = end, PushesSchedule = pushes });
        }

        /// <summary>
        /// If schedule is a term, the class is bound to that term and to the term's year. Otherwise
        /// schedule is taken as the year itself, and the class has no term.
        /// </summary>
        private async System.Threading.Tasks.Task<Class> AddClassAsync(string name, IAcademicSchedule schedule, params ClassTime[] times)
        {
            var subject = new Subject { Name = name, Color = "blue" };
            await _subjects.AddOrUpdateAsync(subject);
            var term = schedule as AcademicTerm;
            var cls = new Class { Subject = subject, Type = ClassType.Recurring, TermGuid = term?.Guid, YearGuid = term?.YearGuid ?? schedule.Guid, Times = new ObservableCollection<ClassTime>(times) };
            await _classes.AddOrUpdateAsync(cls);
            return cls;
        }

        /// <summary>
        /// Days defaults to None for rotation-day classes, which are placed by RotationDays rather
        /// than weekdays. Every time runs 9:00 to 10:00.
        /// </summary>
        private static ClassTime Time(DaysOfWeek days = DaysOfWeek.None, int? rotationWeek = null, RotationDays? rotationDays = null)
        {
            return new ClassTime { Days = days, RotationWeek = rotationWeek, RotationDays = rotationDays, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10) };
        }

        /// <summary>
        /// The days from the year's start, counted from 0, that have entries.
        /// </summary>
        private async System.Threading.Tasks.Task<int[]> DaysWithEntriesAsync(int dayCount)
        {
            // Both ends of the range are included, so a dayCount of 16 asks for days 0 to 15.
            // Results are indexed by position, so this relies on one item per day in date order.
            var days = await _scheduler.GetByDayForDateRangeAsync(YearStart, YearStart.AddDays(dayCount - 1));

            return days.Select((d, i) => d.Entries.Any() ? i : -1).Where(i => i >= 0).ToArray();
        }

        private async System.Threading.Tasks.Task<string[]> TitlesOnAsync(DateTime date)
        {
            // Sorted so assertions do not depend on the order the scheduler returns.
            return (await _scheduler.GetForDateAsync(date)).Select(e => e.Title).OrderBy(x => x).ToArray();
        }

        /// <summary>
        /// Every Monday gives days 0, 7 and 14. Rotation week 2 is days 7 to 13, so its Tuesday is
        /// day 8. Day 15 is a Tuesday back in week 1 and has nothing.
        /// </summary>
        [Fact]
        public async Task TimesOccurOnTheirWeekdaysAndRotationWeeks()
        {
            var year = await AddYearAsync(TimetableMode.WeekRotation);
            await AddClassAsync("Every Monday", year, Time(DaysOfWeek.Monday));
            await AddClassAsync("Tuesday of week 2", year, Time(DaysOfWeek.Tuesday, rotationWeek: 2));

            Assert.Equal(new[] { 0, 7, 8, 14 }, await DaysWithEntriesAsync(16));

            // A class entry's Base is the ScheduledClass. Its start is the date plus 9:00, and its
            // duration is the one-hour span of Time.
            var monday = Assert.Single(await _scheduler.GetForDateAsync(YearStart));
            Assert.Equal("Every Monday", ((ScheduledClass)monday.Base).Title);
            Assert.Equal(YearStart.AddHours(9), monday.StartTime);
            Assert.Equal(TimeSpan.FromHours(1), monday.Duration);
        }

        [Fact]
        public async Task RotationDaysCountOnlySchoolDays()
        {
            var year = await AddYearAsync(TimetableMode.DayRotation);
            await AddClassAsync("Day 1", year, Time(rotationDays: RotationDays.Day1));

            // Mon 1, Tue 2, Wed 3, Thu 1, Fri 2, the weekend has no day, Mon 3, Tue 1.
            Assert.Equal(new[] { 0, 3, 8 }, await DaysWithEntriesAsync(9));
            // Day 5 is a Saturday, which has no rotation day at all.
            Assert.Null(_scheduler.GetRotationDayForDate(year, YearStart.AddDays(5)));
        }

        /// <summary>
        /// The Autumn class is bound to its term and the Year class to the whole year. A Monday in
        /// the term's last week shows both. A Monday after the term shows only the year's class.
        /// The Mondays a week before the year starts and just after it ends show neither.
        /// </summary>
        [Fact]
        public async Task TermsAndYearsBoundClasses()
        {
            var year = await AddYearAsync(TimetableMode.Fixed,
                new AcademicTerm { Name = "Autumn", StartDate = YearStart, EndDate = new DateTime(2030, 12, 20) });
            await AddClassAsync("Autumn", year.Terms.Single(), Time(DaysOfWeek.Monday));
            await AddClassAsync("Year", year, Time(DaysOfWeek.Monday));

            Assert.Equal(new[] { "Autumn", "Year" }, await TitlesOnAsync(new DateTime(2030, 12, 16)));
            Assert.Equal(new[] { "Year" }, await TitlesOnAsync(new DateTime(2031, 1, 6)));
            Assert.Empty(await TitlesOnAsync(new DateTime(2030, 8, 26)));
            Assert.Empty(await TitlesOnAsync(new DateTime(2031, 7, 21)));
        }

        /// <summary>
        /// A one-day holiday on the first Monday removes the weekly class, but the one-off trip and
        /// the exam stay. Their titles join the subject name and the module.
        /// </summary>
        [Fact]
        public async Task AHolidayCancelsRecurringClassesButNotOneOffsOrExams()
        {
            var year = await AddYearAsync(TimetableMode.Fixed);
            var cls = await AddClassAsync("Weekly", year, Time(DaysOfWeek.Monday));
            await _classes.AddOrUpdateAsync(new Class { Subject = cls.Subject, Module = "Trip", Type = ClassType.OneOff, Date = YearStart, StartTime = TimeSpan.FromHours(10), EndTime = TimeSpan.FromHours(12) });
            var exam = new Exam { Subject = cls.Subject, Module = "Mock", Date = YearStart.AddHours(13), Duration = 90 };
            await _exams.AddOrUpdateAsync(exam);
            await AddHolidayAsync(year, YearStart, YearStart);

            var day = await _scheduler.GetDayForDateAsync(YearStart);

            Assert.True(day.IsHoliday);
            Assert.Equal("Holiday", day.Holiday.Name);
            Assert.Equal(new[] { "Weekly: Mock", "Weekly: Trip" }, day.Entries.Select(e => e.Title).OrderBy(x => x));

            // With SuppressClassesWhenHoliday the one-off class also goes and only the exam is
            // left. Its end is 13:00 plus 90 minutes, which is 14:30.
            var examEntry = Assert.Single((await _scheduler.GetDayForDateAsync(YearStart, AgendaSchedulerOptions.SuppressClassesWhenHoliday)).Entries);
            Assert.Equal(AgendaEntryType.Exam, examEntry.Type);
            Assert.Equal(exam.Guid, ((Exam)examEntry.Base).Guid);
            Assert.Equal(YearStart.AddHours(14.5), examEntry.EndTime);

            // The next Monday is no holiday and has only the weekly class, since the trip and exam
            // were on the first Monday.
            Assert.Single(await _scheduler.GetForDateAsync(YearStart.AddDays(7)));
        }

        [Fact]
        public async Task PushingHolidaysHoldTheRotation()
        {
            var year = await AddYearAsync(TimetableMode.DayRotation);
            await AddClassAsync("Day 1", year, Time(rotationDays: RotationDays.Day1));

            // A day off on Wednesday that does not push leaves Thursday as day 1; one that pushes
            // makes Thursday day 3 and Friday day 1.
            await AddHolidayAsync(year, YearStart.AddDays(2), YearStart.AddDays(2));
            // Without pushing, the holiday still uses up day 3, so the days with entries match a
            // week with no holiday.
            Assert.Equal(new[] { 0, 3, 8 }, await DaysWithEntriesAsync(9));

            // The stored holiday is read back, switched to pushing and saved again. The
            // scheduler's next answer reflects the change.
            var holiday = (await _years.GetHolidaysAsync(year.Guid)).Single();
            holiday.PushesSchedule = true;
            await _years.AddOrUpdateHolidayAsync(year, holiday);
            // Continuing the count: Monday of the second week is day 2 and Tuesday is day 3, so
            // day 8 drops out.
            Assert.Equal(new[] { 0, 4 }, await DaysWithEntriesAsync(9));

            // A week rotation skips a week only when pushing holidays take 5 of its days.
            year.Scheduling.Mode = TimetableMode.WeekRotation;
            // Only the in-memory year is changed here and handed straight to
            // GetRotationWeekForDate; nothing is saved. Days 7 to 11 are the whole second week,
            // Monday to Friday, so pushing holds week 2 and day 14 is still week 2.
            year.Holidays = new ObservableCollection<Holiday> { new Holiday { StartDate = YearStart.AddDays(7), EndDate = YearStart.AddDays(11), PushesSchedule = true } };
            Assert.Equal(2, _scheduler.GetRotationWeekForDate(year, YearStart.AddDays(14)));

            // Ending on day 10 leaves that week's Friday as a school day. Four pushed days are not
            // enough, so day 14 comes round to week 1.
            year.Holidays.Single().EndDate = YearStart.AddDays(10);
            Assert.Equal(1, _scheduler.GetRotationWeekForDate(year, YearStart.AddDays(14)));
        }

        [Fact]
        public async Task TheNextScheduledDayTellsWhatLiesBetween()
        {
            var year = await AddYearAsync(TimetableMode.Fixed,
                new AcademicTerm { Name = "Autumn", StartDate = YearStart, EndDate = new DateTime(2030, 12, 20) },
                new AcademicTerm { Name = "Spring", StartDate = new DateTime(2031, 1, 6), EndDate = new DateTime(2031, 4, 4) });
            // Each term gets a weekday class of its own. The holiday below fills one
            // Monday-to-Friday week inside the Autumn term.
            foreach (var term in year.Terms)
            {
                await AddClassAsync(term.Name, term, Time(DaysOfWeek.Weekdays));
            }
            await AddHolidayAsync(year, new DateTime(2030, 10, 28), new DateTime(2030, 11, 1));

            // Compares date and type as one pair, so a failure reports both.
            async System.Threading.Tasks.Task Check(DateTime now, DateTime date, NextDayType type)
            {
                var next = await _scheduler.GetNextScheduledDayAsync(now);
                Assert.Equal((date, type), (next.Date, next.Type));
            }

            // At 10:00 on the first Monday its class is already past, so the next day is Tuesday.
            await Check(YearStart.AddHours(10), YearStart.AddDays(1), NextDayType.NextDay);
            // After school on the first Friday, the next day is the following Monday, typed as
            // after the weekend.
            await Check(new DateTime(2030, 9, 6, 16, 0, 0), new DateTime(2030, 9, 9), NextDayType.AfterWeekend);
            // From the Friday before the holiday week, even at midnight, the answer is the Monday
            // after the holiday, not that Friday.
            await Check(new DateTime(2030, 10, 25), new DateTime(2030, 11, 4), NextDayType.NextDayBack);
            // On the Autumn term's last day the next class is the first day of Spring, as no class
            // is scheduled between terms.
            await Check(new DateTime(2030, 12, 20), new DateTime(2031, 1, 6), NextDayType.NextTerm);
            // A Tuesday almost two weeks before the year starts gives the year's first day.
            await Check(new DateTime(2030, 8, 20), YearStart, NextDayType.NextAcademicYear);
            // From the Spring term's last day nothing further is scheduled, though the year itself
            // runs on to its end date.
            Assert.Null(await _scheduler.GetNextScheduledDayAsync(new DateTime(2031, 4, 4)));
        }
    }
}
