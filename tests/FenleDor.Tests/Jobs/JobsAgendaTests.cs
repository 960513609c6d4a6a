using System;
using System.Linq;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Calendar;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsAgendaTests
    {

        [Fact]
        public void Job06_TheDashboardShowsTodaysClassesAndWhatIsDueButNotWhatIsDoneOrPast()
        {
            using (var host = Timetable.SignedInHost())
            {
                var dashboard = host.Navigate<DashboardViewModel>();

                host.Until(() => dashboard.Entries?.Any(e => e.Title == "Maths: Algebra") == true && dashboard.Exams?.Count > 0 && dashboard.Tasks?.Count() >= 2);
                Assert.Equal(new[] { "Algebra sheet", "Sketchbook" }, dashboard.Tasks.Select(t => t.Title).OrderBy(t => t));
                Assert.Equal("Algebra mock", dashboard.Exams.Single().Base.Module);
            }
        }

        [Fact]
        public void Job07_TheWeekCalendarShowsTheHolidayAndTheClassesOfEachRotationWeek()
        {
            using (var host = Timetable.SignedInHost())
            {
                var calendar = host.Navigate<CalendarWeekViewModel>(new CalendarViewModel.NavObject { Date = Timetable.HolidayStart });

                foreach (var _ in new[] { 1, 2 })
                {
                    var week = calendar.SelectedWeek;
                    string[] Expected(bool holiday) => holiday ? new string[0]
                        : week.CurrentRotationWeek == 2 ? new[] { "Maths: Algebra", "Art" } : new[] { "Maths: Algebra" };

                    // One day of each of the two weeks is in the holiday; the week is read once it
                    // shows what its rotation week holds, as it may still be filling.
                    host.Until(() => week.IsPopulated && week.Days.Count(d => d.Entries.Count > 0) == 6
                        && week.Days.All(d => Expected(d.IsHoliday).SequenceEqual(d.Entries.Select(e => e.Title))));
                    calendar.NextPeriodCommand.Execute(null);
                }

                Assert.Equal(new[] { Timetable.HolidayStart, Timetable.HolidayStart.AddDays(1) },
                    calendar.Weeks.SelectMany(w => w.Days).Where(d => d.IsHoliday && d.HolidayName == "Half term").Select(d => d.Day).Distinct());
            }
        }

        [Fact]
        public void Job08_TheMonthCalendarShowsTheChosenDaysClassesAndTasks()
        {
            using (var host = Timetable.SignedInHost())
            {
                var calendar = host.Navigate<CalendarMonthViewModel>();
                host.Until(() => calendar.SelectedMonth.IsPopulated);
                var month = calendar.SelectedMonth;

                calendar.ShowDayCommand.Execute(month.Days.First(d => d.Day == DateTime.Today.AddDays(3)));
                host.Until(() => calendar.SelectedDayTasks?.Count == 1 && calendar.SelectedDay.Entries.Any(e => e.Title == "Maths: Algebra"));
                Assert.Equal("Sketchbook", calendar.SelectedDayTasks.Single().Title);
            }
        }
    }
}
