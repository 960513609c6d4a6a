/*
 * End-to-end tests of the first sign-in. They cover the welcome screen for an account without a
 * school, the school welcome, and joining a school's classes from the schedule, after which the
 * class's teacher sees the join count. Each test starts from a new host, and several restart it to
 * check that the setup outlives the restart.
 */
using System;
using System.Linq;
using Android.App;
using Android.Widget;
using FenleDor.Data;
using FenleDor.Droid;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Input;
using FenleDor.UI.ViewModels.Schools;
using FenleDor.UI.ViewModels.View;
using MvvmCross;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time, so the shared host serves one test at a
    /// time.
    /// </summary>
    [Collection(JobHost.Collection)]
    public class JobsWelcomeTests
    {
        [Fact]
        public void Job03_TheWelcomeScreenSetsTheDefaultClassStartTimeAndDuration()
        {
            using (var host = new JobHost())
            {
                host.SignIn("noor@example.org", "first day");
                // An account without a school lands on the plain welcome screen.
                Assert.IsType<WelcomeViewModel>(host.Shown);

                host.Tap(Resource.Id.defaultStartTimeStack);
                // The time picker sets 08:15, which the screen shows as 08:15:00.
                host.PickTime(8, 15);
                host.Tap(Resource.Id.defaultDurationStack);
                host.Until(() => Dialog.Shown.Count > 0);
                // Sets the duration dialog's only number picker directly; Single fails if the
                // dialog holds more than one.
                host.Roots().First().Descendants().OfType<NumberPicker>().Single().Value = 45;
                ShownDialog.Press("OK");
                // All texts of the screen, in order: the start time, the duration and the button.
                Assert.Equal(new[] { "08:15:00", "45", "Done" }, host.Top.Window.DecorView.Texts());

                host.Tap("Done");
                host.Until(() => ShownDialog.Text?.Contains("Great, what would you like to do next?") == true);
                ShownDialog.Press("View Dashboard");
                host.Until(() => host.Shown is DashboardViewModel);

                // The server keeps the setup: the next start opens the dashboard.
                host.Restart();
                Assert.IsType<DashboardViewModel>(host.Shown);
            }
        }

        [Fact]
        public void Job04_GetStartedOnTheSchoolWelcomeSetsTheAccountUpAndOpensTheDashboard()
        {
            using (var host = new JobHost())
            {
                host.SignIn("amira@harbourside.example", "correct horse");
                // An account at a school lands on the school welcome instead.
                Assert.IsType<SchoolWelcomeViewModel>(host.Shown);

                host.Tap("Get started");
                host.Until(() => host.Shown is DashboardViewModel);

                host.Restart();
                Assert.IsType<DashboardViewModel>(host.Shown);
            }
        }

        [Fact]
        public void Job05_JoinClassesFindsTheSchoolsClassesByTeacherAndBySubjectAndJoinsTheTappedOnesWhichTheirTeacherSeesJoined()
        {
            using (var host = new JobHost())
            {
                // A teacher's class is her school's once synced; its view counts the students who joined it.
                host.SignIn("h.marsh@harbourside.example", "red ink");
                host.Await(() => JobSteps.AddSubjectAsync("Physics"));
                host.OpenFromDrawer<ScheduleViewModel>("Schedule");
                host.Tap(Resource.Id.AddClassButton);
                // With no academic year, adding a class first asks; Ignore goes on to the class
                // form.
                host.Until(() => ShownDialog.Text?.Contains("No academic years") == true);
                ShownDialog.Press("Ignore");
                host.Until(() => host.Shown is ClassInputViewModel { IsLoaded: true });
                host.Type(Resource.Id.name, "Optics");
                host.Tap(Resource.Id.button_time);
                host.Until(() => host.Shown is ClassTimeInputViewModel { IsLoaded: true });
                host.Tap(Resource.Id.select_days);
                host.TapItem("Tue");
                ShownDialog.Press("OK");
                host.PickTime(Resource.Id.start_time, TimeSpan.FromHours(13));
                host.PickTime(Resource.Id.end_time, TimeSpan.FromHours(14));
                // The first save closes the time form, and the second saves the class.
                Assert.True(host.Save());
                Assert.True(host.Save());
                // Waits until the single saved class is marked as the school's, after the sync.
                host.Until(() => host.Await(() => Mvx.IoCProvider.Resolve<IClassRepository>().GetAllNonDeletedAsync()).Single().IsFromSchool);

                void SeeJoined(string students)
                {
                    host.TapRow(Resource.Id.ClassList, "Physics");
                    host.Until(() => host.Shown is ClassViewModel && host.Top.Window.DecorView.Texts().Contains(students));
                }

                SeeJoined("0 students joined");
                host.Top.OnBackPressed();
                host.SignOut();

                host.SignIn("amira@harbourside.example", "correct horse");
                host.Tap("Get started");
                host.Until(() => host.Shown is DashboardViewModel);
                host.OpenFromDrawer<ScheduleViewModel>("Schedule");

                // Each tuple gives the search mode, its list, the row tapped, the class joined and
                // that class's expected start time.
                foreach (var (mode, list, row, cls, time) in new[]
                {
                    ("teacher", Resource.Id.Teachers, "Helen Marsh", "Chemistry: Organic Chemistry", "09:00:00"),
                    ("teacher", Resource.Id.Teachers, "Helen Marsh", "Physics: Optics", "13:00:00"),
                    ("subject", Resource.Id.Subjects, "History", "History: Modern Europe", "11:00:00")
                })
                {
                    host.TapMenu(Resource.Id.JoinClassesMenuItem);
                    host.Tap("Find classes by " + mode);
                    host.TapRow(list, row);
                    host.Tap(Resource.Id.Next);
                    host.TapRow(Resource.Id.Classes, cls);
                    host.Tap(Resource.Id.Next);
                    // Before confirming, the times list shows the chosen class and its start time.
                    host.Until(() => host.Rows(Resource.Id.ClassTimes).SelectMany(r => r.Texts()).SequenceEqual(new[] { cls, time }));
                    host.Tap("Confirm");
                    host.Tap(Resource.Id.Finish);
                    host.Until(() => host.Shown is ScheduleViewModel);
                }

                // Rows are sorted before comparing, so their display order does not matter.
                host.Until(() => host.Rows(Resource.Id.ClassList).SelectMany(r => r.Texts()).OrderBy(x => x).SequenceEqual(new[] { "Chemistry", "History", "Physics" }));
                host.SignOut();

                host.SignIn("h.marsh@harbourside.example", "red ink");
                host.OpenFromDrawer<ScheduleViewModel>("Schedule");
                // The teacher's class now counts the one student who joined it.
                SeeJoined("1 student joined");
            }
        }
    }
}
