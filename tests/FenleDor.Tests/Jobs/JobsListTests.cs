using System.Linq;
using FenleDor.UI.ViewModels;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsListTests
    {
        [Fact]
        public async Task Job09_TheTaskListGroupsCurrentTasksListsPastOnesAndSearches()
        {
            using (var host = Timetable.SignedInHost())
            {
                var tasks = await host.NavigateAsync<TasksViewModel>();
                host.Until(() => tasks.IsLoaded);

                Assert.Equal(new[] { "Algebra sheet", "Sketchbook" }, tasks.ViewSource.View.Select(t => t.Title));
                Assert.Equal(new[] { "Due Tomorrow", "Due In The Next 7 Days" }, new[] { 0, 1 }.Select(i => tasks.GetGrouping(i).Name));
                tasks.ToggleFilterCommand.Execute(null);
                Assert.Equal("Old essay", tasks.ViewSource.View.Single().Title);

                await tasks.ProcessQueryText("zebra");
                Assert.Equal("No tasks match your search.", tasks.LonelyText);
                await tasks.ProcessQueryText("sketch");
                tasks.ToggleFilterCommand.Execute(null);
                Assert.Equal("Sketchbook", tasks.ViewSource.View.Single().Title);
            }
        }

        [Fact]
        public async Task Job10_TheExamListShowsUpcomingExamsAndPastOnesOnRequest()
        {
            using (var host = Timetable.SignedInHost())
            {
                var exams = await host.NavigateAsync<ExamsViewModel>();
                host.Until(() => exams.IsLoaded);

                Assert.Equal(("In The Next 7 Days", null), (exams.GetGrouping(0).Name, exams.GetGrouping(1)));
                exams.ToggleFilterCommand.Execute(null);
                Assert.Equal(new[] { "Algebra mock", "Portfolio review" }, exams.ViewSource.View.Select(e => e.Module));
            }
        }
    }
}
