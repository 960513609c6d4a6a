/*
 * End-to-end tests of list screens and search on a seeded timetable or a fresh account. They cover
 * the task and exam lists with their filter menus and group headers, a system search intent sent
 * to the launcher, and sync between two devices of one user started by a push message. Data loads
 * and syncs asynchronously, so each check first waits through host.Until for the list's rows and
 * then compares row texts or headers in order.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using FenleDor.Data;
using FenleDor.Droid;
using FenleDor.Droid.Services;
using FenleDor.Droid.Views;
using FenleDor.UI.ViewModels;
using Firebase.Messaging;
using MvvmCross;
using Xunit;
using DataTask = FenleDor.Data.Task;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, so the shared host serves one test at a
    /// time.
    /// </summary>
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
                // Waits for both current tasks to render before the title and headers are read.
                host.Until(() => list.ChildCount == 2);
                Assert.Equal(new[] { "This year", "Tasks" }, host.TitleBar());
                Assert.Equal(new[] { "Algebra sheet", "Sketchbook" }, list.RowTexts());
                Assert.Equal(new[] { "Due Tomorrow", "Due In The Next 7 Days" }, list.Headers());

                // The filter item switches to past tasks, and only the completed one shows, under
                // a single header.
                host.TapMenu(Resource.Id.action_filter);
                host.Until(() => list.RowTexts().SequenceEqual(new[] { "Old essay" }));
                Assert.Equal(new[] { "Completed" }, list.Headers());

                // The toolbar's search: a query that matches nothing, then one that matches a
                // current task, shown once the filter is back on current tasks.
                var search = host.Top.Menu.FindItem(Resource.Id.action_search);
                // Expanding the search item makes its action view the SearchView that receives the
                // queries.
                MenuItemCompat.SetExpanded(search, true);
                ((SearchView)search.ActionView).SetQuery("zebra", false);
                // No row matches, so the list's parent shows the empty-search message instead.
                host.Until(() => list.ChildCount == 0);
                Assert.Contains("No tasks match your search.", ((View)list.Parent).Texts());

                ((SearchView)search.ActionView).SetQuery("sketch", false);
                // The filter switches back to current tasks while the query stays set, so the
                // match is a current task.
                host.TapMenu(Resource.Id.action_filter);
                host.Until(() => list.RowTexts().SequenceEqual(new[] { "Sketchbook" }));
                // The parent's texts are the results header and the one matching row.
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
                // At first only upcoming exams are listed.
                host.Until(() => list.ChildCount == 1);
                Assert.Equal(new[] { "Maths: Algebra mock", "In The Next 7 Days" }, list.RowTexts().Concat(list.Headers()));

                // The filter item adds past exams below the upcoming one.
                host.TapMenu(Resource.Id.DefaultFilterMenu);
                host.Until(() => list.ChildCount == 2);
                Assert.Equal(new[] { "Maths: Algebra mock", "Art: Portfolio review" }, list.RowTexts());
                // The past exam's header is the month and year of a day ten days ago, so the
                // expected text follows the day the test runs.
                Assert.Equal(new[] { "In The Next 7 Days", DateTime.Today.AddDays(-10).ToString("MMMM yyyy") }, list.Headers());

                // A second tap switches back to upcoming exams only.
                host.TapMenu(Resource.Id.DefaultFilterMenu);
                host.Until(() => list.ChildCount == 1);
            }
        }

        [Fact]
        public void Job13_ASearchFromOutsideTheAppListsTheClassesTasksAndExamsFound()
        {
            using (var host = Timetable.SignedInHost())
            {
                // The system's search hands the query to the app's launcher. The search screen's
                // pages list the classes, tasks and exams found; a swipe to the middle one (tasks)
                // brings the last.
                host.Application.StartActivity(new Intent(Intent.ActionSearch).SetClass(host.Application, typeof(LauncherView))
                    .PutExtra(SearchManager.Query, "algebra").AddFlags(ActivityFlags.NewTask));
                var pages = host.Find<ViewPager>(Resource.Id.Pager);
                pages.CurrentItem = 1;
                // Joins each page's row texts with commas, giving one string per page in page
                // order.
                string[] Found() => pages.Children().Select(p => string.Join(", ", ((ViewGroup)p).RowTexts())).ToArray();
                host.Until(() => Found().SequenceEqual(new[] { "Maths", "Algebra sheet", "Maths: Algebra mock" }));

                // A new query typed into the search box.
                var query = ((AppCompatActivity)host.Top).SupportActionBar.CustomView.FindViewById<EditText>(Resource.Id.etQuery);
                query.Text = "sketch";
                query.OnEditorAction(ImeAction.Search);
                // A page with no match gives an empty string, so only the tasks page holds a
                // result here.
                host.Until(() => Found().SequenceEqual(new[] { "", "Sketchbook", "" }));
            }
        }

        [Fact]
        public void Job27_SyncPushesLocalChangesAndTheTaskListShowsWhatAnotherDeviceAdded()
        {
            // Two devices signed in to the same account; the second one's data store and sync are
            // driven directly.
            using (var host = JobSteps.SignedIn())
            using (var tablet = host.OtherDevice("tomas@example.org", "battery staple"))
            {
                var chemistry = host.Await(() => JobSteps.AddSubjectAsync("Chemistry"));
                // Adds the task through the repository rather than through the form.
                host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().AddOrUpdateAsync(new DataTask { SubjectGuid = chemistry.Guid, Title = "Lab report", DueDate = JobSteps.Tomorrow }));
                host.OpenFromDrawer<TasksViewModel>("Tasks");
                var list = host.Find<RecyclerView>(Resource.Id.recyclerview);
                host.Until(() => list.RowTexts().SequenceEqual(new[] { "Lab report" }));
                // Lets pending work finish before the tablet syncs.
                host.Settle();

                // The tablet gets the phone's task and adds one; the server's push tells the
                // phone, whose sync brings it to the task list.
                var fromTablet = new DataTask { Guid = Guid.NewGuid(), SubjectGuid = chemistry.Guid, Title = "Read chapter 4", DueDate = JobSteps.Tomorrow.AddDays(2), CreatedAt = DateTime.UtcNow, NeedsSyncing = true };
                host.Await(async () =>
                {
                    await tablet.Sync.SyncAsync();
                    await tablet.DataStore.AddAsync(fromTablet);
                    await tablet.Sync.SyncAsync();
                });
                // After its syncs the tablet holds the phone's task.
                Assert.Contains(host.Await(() => tablet.DataStore.GetAsync<DataTask>(x => true)), x => x.Title == "Lab report");

                // A data message of type "sync" is handed to the messaging service directly, as a
                // received push would be.
                var push = new Bundle();
                push.PutString("type", "sync");
                new CalvezaFirebaseMessagingService().OnMessageReceived(new RemoteMessage(push));
                // The phone's list then shows its own task and the tablet's task.
                host.Until(() => list.RowTexts().SequenceEqual(new[] { "Lab report", "Read chapter 4" }));
            }
        }
    }
}
