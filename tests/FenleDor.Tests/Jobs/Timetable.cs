using System;
using System.Collections.ObjectModel;
using FenleDor.Data;
using FenleDor.Data.Settings;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// A student's timetable, saved one item at a time through the app's repositories, as the
    /// input screens save them: this year (two rotation weeks, every day), a two-day holiday in
    /// two weeks, Maths (Algebra) every day at 9:00 (or at the hour given), Art at 13:00 in week 2, two tasks due
    /// (tomorrow and in three days) and one done last week, an exam in five days and one ten
    /// days ago.
    /// </summary>
    public static class Timetable
    {
        public static readonly DateTime HolidayStart = DateTime.Today.AddDays(14);

        /// <summary>
        /// The app started and signed in as a student without a school, with the timetable added.
        /// </summary>
        public static JobHost SignedInHost(TimeSpan? mathsStart = null)
        {
            var host = JobSteps.SignedIn();
            host.Await(() => AddAsync(mathsStart ?? TimeSpan.FromHours(9)));
            host.Settle();
            return host;
        }

        private static async System.Threading.Tasks.Task AddAsync(TimeSpan mathsStart)
        {
            var today = DateTime.Today;
            var year = new AcademicYear
            {
                Name = "This year",
                StartDate = today.AddDays(-70),
                EndDate = today.AddDays(200),
                Scheduling = new AcademicYearScheduling { Mode = TimetableMode.WeekRotation, WeekCount = 2, Days = DaysOfWeek.All }
            };
            using (var years = new AcademicYearRepository())
            using (var subjects = new SubjectRepository())
            using (var classes = new ClassRepository())
            using (var tasks = new TaskRepository())
            using (var exams = new ExamRepository())
            {
                await years.AddOrUpdateAsync(year);
                await years.AddOrUpdateHolidayAsync(year, new Holiday { Name = "Half term", StartDate = HolidayStart, EndDate = HolidayStart.AddDays(1) });
                var maths = new Subject { Name = "Maths", Color = "blue", YearGuid = year.Guid };
                var art = new Subject { Name = "Art", Color = "red", YearGuid = year.Guid };
                await subjects.AddOrUpdateAsync(maths);
                await subjects.AddOrUpdateAsync(art);

                foreach (var cls in new[]
                {
                    new Class { Subject = maths, Module = "Algebra", Type = ClassType.Recurring, YearGuid = year.Guid, Times = new ObservableCollection<ClassTime> { new ClassTime { Days = DaysOfWeek.All, StartTime = mathsStart, EndTime = mathsStart.Add(TimeSpan.FromHours(1)) } } },
                    new Class { Subject = art, Type = ClassType.Recurring, YearGuid = year.Guid, Times = new ObservableCollection<ClassTime> { new ClassTime { Days = DaysOfWeek.All, RotationWeek = 2, StartTime = TimeSpan.FromHours(13), EndTime = TimeSpan.FromHours(14) } } }
                })
                {
                    await classes.AddOrUpdateAsync(cls);
                }

                foreach (var task in new[]
                {
                    new Task { Subject = maths, Title = "Algebra sheet", DueDate = today.AddDays(1) },
                    new Task { Subject = art, Title = "Sketchbook", DueDate = today.AddDays(3) },
                    new Task { Subject = maths, Title = "Old essay", DueDate = today.AddDays(-7), Progress = 100 }
                })
                {
                    await tasks.AddOrUpdateAsync(task);
                }

                foreach (var exam in new[]
                {
                    new Exam { Subject = maths, Module = "Algebra mock", Date = today.AddDays(5).AddHours(9), Duration = 90 },
                    new Exam { Subject = art, Module = "Portfolio review", Date = today.AddDays(-10).AddHours(9), Duration = 60 }
                })
                {
                    await exams.AddOrUpdateAsync(exam);
                }
            }
        }
    }
}
