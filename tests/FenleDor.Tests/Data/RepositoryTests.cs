/*
 * Runs the data repositories against a temporary store and checks what they save, find, reject and
 * delete. Each test builds years, terms and subjects through the helper methods, then items that
 * point at those subjects, and reads them back through the repositories or, for soft-deleted rows,
 * straight from _storage.DataStore. The constructor sets a current user before any repository
 * call, and Dispose releases the storage; xUnit makes a new instance, so fresh storage and
 * repositories, for each test.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FenleDor.Data;
using FenleDor.Tests.TestSupport;
using Xunit;
using DataTask = FenleDor.Data.Task;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.Data
{
    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// 5 October 2026, a Monday; one-off classes, due dates and exams are placed on it or
        /// counted from it.
        /// </summary>
        private static readonly DateTime Monday = new DateTime(2026, 10, 5);

        /// <summary>
        /// Declared before the repositories, so its initializer runs first; tests also read raw
        /// rows through its DataStore, which still returns rows the repositories hide.
        /// </summary>
        private readonly TempStorage _storage = new TempStorage();
        private readonly AcademicYearRepository _years = new AcademicYearRepository();
        private readonly SubjectRepository _subjects = new SubjectRepository();
        private readonly ClassRepository _classes = new ClassRepository();
        private readonly TaskRepository _tasks = new TaskRepository();
        private readonly ExamRepository _exams = new ExamRepository();

        public RepositoryTests()
        {
            User.Current = new User { Id = 7 };
        }

        public void Dispose()
        {
            _storage.Dispose();
        }

        /// <summary>
        /// Builds a year running 1 September to 16 July of the next year, named "2026/2027" for
        /// 2026, with the given terms added before the single save. Years built from 2026 and 2028
        /// do not overlap, because the first ends on 16 July 2027.
        /// </summary>
        private async System.Threading.Tasks.Task<AcademicYear> AddYearAsync(int startYear, params AcademicTerm[] terms)
        {
            var year = new AcademicYear { Name = $"{startYear}/{startYear + 1}", StartDate = new DateTime(startYear, 9, 1), EndDate = new DateTime(startYear + 1, 7, 16) };
            terms.ToList().ForEach(year.AddTerm);
            await _years.AddOrUpdateAsync(year);
            return year;
        }

        private async System.Threading.Tasks.Task<Subject> AddSubjectAsync(string name, Guid? yearGuid = null, Guid? termGuid = null)
        {
            var subject = new Subject { Name = name, YearGuid = yearGuid, TermGuid = termGuid };
            await _subjects.AddOrUpdateAsync(subject);
            return subject;
        }

        private static Class OneOff(Subject subject, int startHour, int endHour)
        {
            // Each one-off class falls on Monday between whole hours, so two of them clash only
            // through their hours.
            return new Class { Subject = subject, Type = ClassType.OneOff, Date = Monday, StartTime = TimeSpan.FromHours(startHour), EndTime = TimeSpan.FromHours(endHour) };
        }

        [Fact]
        public async Task DeletingStampsDeletedAtAndHidesTheRow()
        {
            var subject = await AddSubjectAsync("Chemistry");
            var task = new DataTask { Subject = subject, Title = "Lab report", DueDate = Monday };
            await _tasks.AddOrUpdateAsync(task);
            Assert.Equal("Chemistry", (await _tasks.GetAsync(task.Guid)).Subject.Name);

            await _tasks.DeleteAsync(task);

            // After the delete, the lookup by GUID, the non-deleted list and the count all leave
            // the task out.
            Assert.Null(await _tasks.GetAsync(task.Guid));
            Assert.Empty(await _tasks.GetAllNonDeletedAsync());
            Assert.Equal(0, await _tasks.Count());
            // The raw row is still stored: deleting stamps DeletedAt and sets NeedsSyncing rather
            // than removing it.
            var row = await _storage.DataStore.GetAsync<DataTask>(task.Guid);
            Assert.NotNull(row.DeletedAt);
            Assert.True(row.NeedsSyncing);

            // A term taken out of its year is deleted the same way when the year is saved.
            var year = await AddYearAsync(2026, new AcademicTerm { Name = "Autumn", StartDate = new DateTime(2026, 9, 1), EndDate = new DateTime(2026, 12, 18) });
            var term = year.Terms.Single();
            // The term is only removed from the year in memory; saving the year is what stamps the
            // stored term as deleted.
            year.RemoveTerm(term.Guid);
            await _years.AddOrUpdateAsync(year);

            Assert.Empty((await _years.GetAsync(year.Guid)).Terms);
            Assert.NotNull((await _storage.DataStore.GetAsync<AcademicTerm>(term.Guid)).DeletedAt);

            // A deleted year takes its holidays with it.
            await _years.AddOrUpdateHolidayAsync(year, new Holiday { Name = "Half term", StartDate = new DateTime(2026, 10, 26), EndDate = new DateTime(2026, 10, 30) });
            // The year is read back before it is deleted; the holiday covered 26 to 30 October, so
            // finding nothing on 27 October shows that the holiday went with the year.
            await _years.DeleteAsync(await _years.GetAsync(year.Guid));
            Assert.Null(await _years.GetHolidayForDate(new DateTime(2026, 10, 27)));
        }

        [Fact]
        public async Task ClashingItemsAreRejected()
        {
            var year = await AddYearAsync(2026);
            await _years.AddOrUpdateHolidayAsync(year, new Holiday { Name = "Half term", StartDate = new DateTime(2026, 10, 26), EndDate = new DateTime(2026, 10, 30) });

            // The open day is the single day 30 October, which is the half term's last day, so
            // ranges that share only an end day already clash; the exception lists the one holiday
            // they clash with.
            var clash = await Assert.ThrowsAsync<ItemConflictException<Holiday>>(() =>
                _years.AddOrUpdateHolidayAsync(year, new Holiday { Name = "Open day", StartDate = new DateTime(2026, 10, 30), EndDate = new DateTime(2026, 10, 30) }));
            Assert.Equal("Half term", Assert.Single(clash.ConflictingItems).Name);
            await _years.AddOrUpdateHolidayAsync(year, new Holiday { Name = "Christmas", StartDate = new DateTime(2026, 12, 21), EndDate = new DateTime(2027, 1, 1) });
            Assert.Equal(2, (await _years.GetHolidaysAsync(year.Guid)).Count());

            // A year starting on 1 July 2027 overlaps the 2026 year, which runs to 16 July 2027.
            await Assert.ThrowsAsync<ItemConflictException<AcademicYear>>(() =>
                _years.AddOrUpdateAsync(new AcademicYear { Name = "Summer", StartDate = new DateTime(2027, 7, 1), EndDate = new DateTime(2027, 8, 31) }));

            // One-off classes clash when their times overlap on the same day; touching is fine.
            var subject = await AddSubjectAsync("History");
            // 9 to 10 is stored; 9 to 11 overlaps it and is rejected; 10 to 11 only touches its
            // end at 10 and is accepted.
            await _classes.AddOrUpdateAsync(OneOff(subject, 9, 10));
            var rejected = OneOff(subject, 9, 11);
            await Assert.ThrowsAsync<ItemConflictException<Class>>(() => _classes.AddOrUpdateAsync(rejected));
            await _classes.AddOrUpdateAsync(OneOff(subject, 10, 11));

            // The rejected class was never given a GUID, and only the two accepted classes are
            // counted.
            Assert.Equal(Guid.Empty, rejected.Guid);
            Assert.Equal(2, await _classes.Count());
        }

        [Fact]
        public async Task ItemsAreFoundByScheduleAndSubject()
        {
            var year = await AddYearAsync(2026, new AcademicTerm { Name = "Autumn", StartDate = new DateTime(2026, 9, 1), EndDate = new DateTime(2026, 12, 18) });
            var term = year.Terms.Single();
            var otherYear = await AddYearAsync(2028);
            // History belongs to the year alone, chemistry to the year's Autumn term, and art to
            // the 2028 year.
            var history = await AddSubjectAsync("History", year.Guid);
            var chemistry = await AddSubjectAsync("Chemistry", year.Guid, term.Guid);
            var art = await AddSubjectAsync("Art", otherYear.Guid);

            // The year and the term each find both subjects, so a subject tied only to a year also
            // counts for that year's terms.
            Assert.Equal(new[] { "Chemistry", "History" }, (await _subjects.GetByScheduleAsync(year)).Select(x => x.Name).OrderBy(x => x));
            Assert.Equal(new[] { "Chemistry", "History" }, (await _subjects.GetByScheduleAsync(term)).Select(x => x.Name).OrderBy(x => x));
            Assert.Equal("Art", Assert.Single(await _subjects.GetByScheduleAsync(otherYear)).Name);
            // A year and one of its own terms match in both directions; the 2028 year matches
            // neither.
            Assert.True(year.EqualsRecursive(term) && term.EqualsRecursive(year) && term.EqualsRecursive(term));
            Assert.False(otherYear.EqualsRecursive(term) || term.EqualsRecursive(otherYear) || otherYear.EqualsRecursive(year));

            // Items follow their subject's schedule, and a class its own when it has one.
            await _tasks.AddOrUpdateAsync(new DataTask { Subject = chemistry, Title = "Lab report", DueDate = Monday });
            await _tasks.AddOrUpdateAsync(new DataTask { Subject = art, Title = "Sketch", DueDate = Monday });
            // This class's own YearGuid names the 2028 year, although its subject, history,
            // belongs to the 2026 year.
            await _classes.AddOrUpdateAsync(new Class { Subject = history, Type = ClassType.Recurring, YearGuid = otherYear.Guid, Module = "Moved" });

            // Only the chemistry task is found under the 2026 year, and its subject's schedule is
            // the term rather than the year.
            Assert.Equal(term.Guid, Assert.Single(await _tasks.GetByScheduleAsync(year)).Subject.Schedule.Guid);
            Assert.Equal("Sketch", Assert.Single(await _tasks.GetBySubjectAsync(art)).Title);
            // The class follows its own year, not its subject's, so it is found only under the
            // 2028 year.
            Assert.Empty(await _classes.GetByScheduleAsync(year));
            Assert.Equal("Moved", Assert.Single(await _classes.GetByScheduleAsync(otherYear)).Module);

            // 1 October 2026 is in the Autumn term, so the term comes back; 1 March 2027 is in the
            // year but in no term, so the year does; 1 January 2030 is past every year, and the
            // 2028 year is the closest.
            Assert.Equal(term.Guid, (await _years.GetClosestScheduleToDateAsync(new DateTime(2026, 10, 1))).Guid);
            Assert.Equal(year.Guid, (await _years.GetClosestScheduleToDateAsync(new DateTime(2027, 3, 1))).Guid);
            Assert.Equal(otherYear.Guid, (await _years.GetClosestScheduleToDateAsync(new DateTime(2030, 1, 1))).Guid);
        }

        [Fact]
        public async Task ItemsAreFoundByDateRangeAndText()
        {
            var year = await AddYearAsync(2026);
            await _years.AddOrUpdateHolidayAsync(year, new Holiday { Name = "Half term", StartDate = new DateTime(2026, 10, 26), EndDate = new DateTime(2026, 10, 30) });
            var chemistry = await AddSubjectAsync("Chemistry");
            await _exams.AddOrUpdateAsync(new Exam { Subject = chemistry, Module = "Organic", Date = Monday.AddHours(9), Duration = 90 });
            await _exams.AddOrUpdateAsync(new Exam { Subject = chemistry, Module = "Inorganic", Date = Monday.AddDays(7).AddHours(9), Duration = 90 });
            await _tasks.AddOrUpdateAsync(new DataTask { Subject = chemistry, Title = "Revise", DueDate = Monday.AddDays(2) });

            // Monday to Tuesday holds only the first exam; from Tuesday with no end date, only the
            // second.
            Assert.Equal("Organic", Assert.Single(await _exams.GetForDateRangeAsync(Monday, Monday.AddDays(1))).Module);
            Assert.Equal("Inorganic", Assert.Single(await _exams.GetBySubjectGuidAndDateRangeAsync(chemistry.Guid, Monday.AddDays(1), null)).Module);
            // The task due at Wednesday midnight is included when the range ends exactly then.
            Assert.Single(await _tasks.GetByDueDateRangeAsync(Monday, Monday.AddDays(2)));
            // A time of day within the holiday still finds it; 31 October, the day after it ends,
            // finds none.
            Assert.Equal("Half term", (await _years.GetHolidayForDate(new DateTime(2026, 10, 28, 15, 0, 0))).Name);
            Assert.Null(await _years.GetHolidayForDate(new DateTime(2026, 10, 31)));

            // Matching ignores case and also searches the subject name: "inorg" finds only the
            // Inorganic module, while "chem" finds both exams through their subject.
            Assert.Equal("Inorganic", Assert.Single(await _exams.GetByQueryTextAsync("inorg")).Module);
            Assert.Equal(2, (await _exams.GetByQueryTextAsync("chem")).Count());
        }

        [Fact]
        public async Task ClassTimesAreStoredWithTheirClass()
        {
            var subject = await AddSubjectAsync("History");
            var cls = new Class
            {
                Subject = subject,
                Type = ClassType.Recurring,
                Times = new ObservableCollection<ClassTime>
                {
                    new ClassTime { Days = DaysOfWeek.Monday, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10) },
                    new ClassTime { Days = DaysOfWeek.Thursday, StartTime = TimeSpan.FromHours(11), EndTime = TimeSpan.FromHours(12) }
                }
            };
            await _classes.AddOrUpdateAsync(cls);

            var stored = await _classes.GetAsync(cls.Guid);
            Assert.Equal(2, stored.Times.Count);

            // RemoveById takes out the Monday time; saving the class then deletes it from the
            // store, leaving Thursday.
            stored.Times.RemoveById(stored.Times.Single(x => x.Days == DaysOfWeek.Monday));
            await _classes.AddOrUpdateAsync(stored);

            Assert.Equal(DaysOfWeek.Thursday, Assert.Single((await _classes.GetAsync(cls.Guid)).Times).Days);

            // A read beside the writes gets the class with all its times, never half written.
            stored.Times = new ObservableCollection<ClassTime>(Enumerable.Range(0, 100).Select(i => new ClassTime { Days = DaysOfWeek.Friday, StartTime = TimeSpan.FromMinutes(i), EndTime = TimeSpan.FromMinutes(i + 5) }));
            await _classes.AddOrUpdateAsync(stored);
            // Twenty saves of the same class run on another thread while this loop reads it; a
            // read that saw the times partly replaced would count something other than 100.
            var writing = Task.Run(async () =>
            {
                for (var i = 0; i < 20; i++) await _classes.AddOrUpdateAsync(stored);
            });
            while (!writing.IsCompleted) Assert.Equal(100, (await _classes.GetAsync(cls.Guid)).Times.Count);
            await writing;
        }
    }
}
