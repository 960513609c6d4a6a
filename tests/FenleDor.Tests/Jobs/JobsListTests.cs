using System;
using System.Linq;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using FenleDor.Droid;
using FenleDor.UI.ViewModels;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsListTests
    {
        [Fact]
        public void Job09_TheTaskListGroupsCurrentTasksShowsPastOnesThroughItsMenuAndSearches()
        {
            using (var host = Timetable.SignedInHost())
            {
                host.OpenFromDrawer<TasksViewModel>("Tasks");
                var list = host.Find<RecyclerView>(Resource.Id.recyclerview);
                host.Until(() => list.ChildCount == 2);
                Assert.Equal(new[] { "This year", "Tasks" }, host.TitleBar());
                Assert.Equal(new[] { "Algebra sheet", "Sketchbook" }, list.RowTexts());
                Assert.Equal(new[] { "Due Tomorrow", "Due In The Next 7 Days" }, list.Headers());

                host.TapMenu(Resource.Id.action_filter);
                host.Until(() => list.RowTexts().SequenceEqual(new[] { "Old essay" }));
                Assert.Equal(new[] { "Completed" }, list.Headers());

                // The toolbar's search: a query that matches nothing, then one that matches a
                // current task, shown once the filter is back on current tasks.
                var search = host.Top.Menu.FindItem(Resource.Id.action_search);
                MenuItemCompat.SetExpanded(search, true);
                ((SearchView)search.ActionView).SetQuery("zebra", false);
                host.Until(() => list.ChildCount == 0);
                Assert.Contains("No tasks match your search.", ((View)list.Parent).Texts());

                ((SearchView)search.ActionView).SetQuery("sketch", false);
                host.TapMenu(Resource.Id.action_filter);
                host.Until(() => list.RowTexts().SequenceEqual(new[] { "Sketchbook" }));
                Assert.Equal(new[] { "Search results for \"sketch\" filtered by the query \"sketch\"", "Sketchbook" }, ((View)list.Parent).Texts());
            }
        }

        [Fact]
        public void Job10_TheExamListShowsUpcomingExamsAndPastOnesThroughItsMenu()
        {
            using (var host = Timetable.SignedInHost())
            {
                host.OpenFromDrawer<ExamsViewModel>("Exams");
                var list = host.Find<RecyclerView>(Resource.Id.recyclerview);
                host.Until(() => list.ChildCount == 1);
                Assert.Equal(new[] { "Maths: Algebra mock", "In The Next 7 Days" }, list.RowTexts().Concat(list.Headers()));

                host.TapMenu(Resource.Id.DefaultFilterMenu);
                host.Until(() => list.ChildCount == 2);
                Assert.Equal(new[] { "Maths: Algebra mock", "Art: Portfolio review" }, list.RowTexts());
                Assert.Equal(new[] { "In The Next 7 Days", DateTime.Today.AddDays(-10).ToString("MMMM yyyy") }, list.Headers());

                host.TapMenu(Resource.Id.DefaultFilterMenu);
                host.Until(() => list.ChildCount == 1);
            }
        }
    }
}
