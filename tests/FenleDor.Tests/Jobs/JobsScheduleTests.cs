using System;
using System.Linq;
using Android.App;
using Android.Content;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Droid.Views;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Input;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsScheduleTests
    {
        [Fact]
        public void Job11_TheScheduleShowsTheClassesAndHolidaysOfTheChosenYear()
        {
            using (var host = Timetable.SignedInHost())
            {
                host.Await(() => new AcademicYearRepository().AddOrUpdateAsync(new AcademicYear
                {
                    Name = "Last year",
                    StartDate = DateTime.Today.AddDays(-450),
                    EndDate = DateTime.Today.AddDays(-100),
                    Scheduling = new AcademicYearScheduling { Mode = TimetableMode.Fixed, Days = DaysOfWeek.Weekdays }
                }));
                host.Settle();
                var schedule = host.Navigate<ScheduleViewModel>();

                host.Until(() => schedule.Classes?.Count == 2 && schedule.Holidays?.Count == 1);
                Assert.Equal("This year", schedule.SelectedYear.Name);
                Assert.Equal(new[] { "Art", "Maths" }, schedule.Classes.Select(c => c.Subject.Name).OrderBy(n => n));
                Assert.Equal("Half term", schedule.Holidays.Single().Name);

                schedule.SelectedScheduleCommand.Execute(schedule.AcademicYears.Single(y => y.Name == "Last year"));
                host.Until(() => schedule.Classes.Count == 0 && schedule.Holidays.Count == 0);
                Assert.True(schedule.ShowClassesLonely);
            }
        }

        [Fact]
        public void Job12_SubjectsOwnSubjectsOpenForEditingSchoolSubjectsAreRefused()
        {
            using (var host = Timetable.SignedInHost())
            {
                var year = host.Await(() => new AcademicYearRepository().GetAllNonDeletedAsync()).Single();
                host.Await(() => new SubjectRepository().AddOrUpdateAsync(new Subject { Name = "Chemistry", Color = "green", SchoolId = 1, YearGuid = year.Guid }));
                host.Settle();
                var subjects = host.Navigate<SubjectsViewModel>();
                host.Until(() => subjects.Items?.Count == 3);
                string refusal = null;
                subjects.EditErrorInteraction.Requested += (s, e) => refusal = e.Value;

                subjects.EditCommand.Execute(subjects.Items.Single(x => x.Name == "Chemistry"));
                Assert.Equal("This subject is from your school and cannot be edited.", refusal);

                subjects.EditCommand.Execute(subjects.Items.Single(x => x.Name == "Maths"));
                host.Until(() => host.Shown is SubjectInputViewModel);
            }
        }

        [Fact]
        public void Job14_AClassIsSavedWithItsTimesAndATooShortTimeIsRefused()
        {
            using (var host = Timetable.SignedInHost())
            {
                var schedule = host.Navigate<ScheduleViewModel>();
                host.Until(() => schedule.Subjects?.Count == 2);
                schedule.SelectedSubject = schedule.Subjects.Single(s => s.Name == "Art");
                schedule.NewClassCommand.Execute(null);
                host.Until(() => (host.Shown as ClassInputViewModel)?.InputItem?.Subject != null);
                var input = (ClassInputViewModel)host.Shown;

                ClassTimeInputViewModel NewTime(DaysOfWeek days, int week, double start, double end)
                {
                    host.Until(() => host.Shown == input || host.Top.IsFinishing);
                    input.NewTimeCommand.Execute(null);
                    host.Until(() => host.Shown is ClassTimeInputViewModel { InputItem: not null } && !host.Top.IsFinishing);
                    var time = (ClassTimeInputViewModel)host.Shown;
                    (time.InputItem.Days, time.InputItem.RotationWeek) = (days, week);
                    (time.InputItem.StartTime, time.InputItem.EndTime) = (TimeSpan.FromHours(start), TimeSpan.FromHours(end));
                    time.SaveCommand.Execute(null);
                    return time;
                }

                var tooShort = NewTime(DaysOfWeek.Monday | DaysOfWeek.Wednesday, 1, 11, 11.05);
                Assert.Equal("End time must be 5 or more minutes after the start time", tooShort.Errors["Time"]);
                tooShort.InputItem.EndTime = TimeSpan.FromHours(12);
                tooShort.SaveCommand.Execute(null);
                NewTime(DaysOfWeek.Friday, 2, 14, 15);
                host.Until(() => host.Shown == input && input.InputItem.Times.Count() == 2);

                input.InputItem.Room = "Studio 2";
                Assert.True(host.Save(input));

                var saved = host.Await(() => new ClassRepository().GetAllNonDeletedAsync()).Single(c => c.Room == "Studio 2");
                Assert.Equal("Art", saved.Subject.Name);
                Assert.Equal(new[] { (DaysOfWeek.Monday | DaysOfWeek.Wednesday, 1, 11), (DaysOfWeek.Friday, 2, 14) },
                    saved.Times.Select(t => (t.Days.Value, t.RotationWeek.Value, t.StartTime.Hours)).OrderBy(t => t.Item3));
            }
        }
    }
}
