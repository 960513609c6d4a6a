using System.Linq;
using FenleDor.UI.ViewModels;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsListTests
    {
        [Fact]
        public void Job09_TheTaskListGroupsCurrentTasksListsPastOnesAndSearches()
        {
            using (var host = Timetable.SignedInHost())
            {
                var tasks = host.Navigate<TasksViewModel>();
                host.Until(() => tasks.IsLoaded);

                Assert.Equal(new[] { "Algebra sheet", "Sketchbook" }, tasks.ViewSource.View.Select(t => t.Title));
                Assert.Equal(new[] { "Due Tomorrow", "Due In The Next 7 Days" }, new[] { 0, 1 }.Select(i => tasks.GetGrouping(i).Name));
                tasks.ToggleFilterCommand.Execute(null);
                Assert.Equal("Old essay", tasks.ViewSource.View.Single().Title);

                host.Await(() => tasks.ProcessQueryText("zebra"));
                Assert.Equal("No tasks match your search.", tasks.LonelyText);
                host.Await(() => tasks.ProcessQueryText("sketch"));
                tasks.ToggleFilterCommand.Execute(null);
                Assert.Equal("Sketchbook", tasks.ViewSource.View.Single().Title);
            }
        }

        [Fact]
        public void Job10_TheExamListShowsUpcomingExamsAndPastOnesOnRequest()
        {
            using (var host = Timetable.SignedInHost())
            {
                var exams = host.Navigate<ExamsViewModel>();
                host.Until(() => exams.IsLoaded);

                Assert.Equal(("In The Next 7 Days", null), (exams.GetGrouping(0).Name, exams.GetGrouping(1)));
                exams.ToggleFilterCommand.Execute(null);
                Assert.Equal(new[] { "Algebra mock", "Portfolio review" }, exams.ViewSource.View.Select(e => e.Module));
            }
        }
    }
}
