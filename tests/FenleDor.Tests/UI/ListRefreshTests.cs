/*
 * Runs the app's screens on JobHost with a signed-in account and checks that open lists follow
 * changes made elsewhere. The schedule shows a year saved on its input screen, then its rename.
 * The task list drops a task completed on its screen or deleted after confirming. A search changes
 * the list's Items once, and the dashboard shows a class another device synced once the app syncs.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using FenleDor.Data;
using FenleDor.Sync;
using FenleDor.Tests.Jobs;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Input;
using FenleDor.UI.ViewModels.View;
using MvvmCross;
using Xunit;
using DataTask = FenleDor.Data.Task;

namespace FenleDor.Tests.UI
{
    /// <summary>
    /// Lists left open behind a screen take in what that screen saves or deletes, or a sync
    /// brings; a search reloads a list once.
    /// </summary>
    [Collection(JobHost.Collection)]
    public class ListRefreshTests
    {
        /// <summary>
        /// Opens the year input screen for the guid, lets the caller fill the item, saves and
        /// returns it; Guid.Empty gives a new year, an existing guid edits that year.
        /// </summary>
        private static AcademicYear SaveYear(JobHost host, Guid guid, Action<AcademicYear> fill)
        {
            var input = host.Open<AcademicYearInputViewModel>(new BaseInputViewModel<AcademicYear>.NavObject { Guid = guid });
            fill(input.InputItem);
            // Save must succeed, or the test stops here instead of waiting on a list that never
            // changes.
            Assert.True(host.Save());
            return input.InputItem;
        }

        [Fact]
        public void TheScheduleShowsANewYearAndARenamedOne()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var schedule = host.Navigate<ScheduleViewModel>();
                host.Until(() => schedule.IsLoaded);

                // The year runs from 30 days ago to 300 days ahead, so it covers today.
                var added = SaveYear(host, Guid.Empty, y => (y.Name, y.StartDate, y.EndDate) = ("2026/27", DateTime.Today.AddDays(-30), DateTime.Today.AddDays(300)));
                host.Until(() => (schedule.SelectedSchedule as AcademicYear)?.Name == "2026/27");

                // Saving under the added year's guid renames it, so the schedule must still hold a
                // single year.
                SaveYear(host, added.Guid, y => y.Name = "Year 11");
                host.Until(() => schedule.AcademicYears.Single().Name == "Year 11");
            }
        }

        [Fact]
        public void TheTaskListDropsATaskCompletedOrDeletedOnItsScreen()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var subject = host.Await(() => JobSteps.AddSubjectAsync("Chemistry"));
                // Both tasks were due yesterday, so the list groups them under Overdue.
                var tasks = new[] { "Lab report", "Worksheet" }.Select(t => new DataTask { SubjectGuid = subject.Guid, Title = t, DueDate = DateTime.Today.AddDays(-1) }).ToList();
                foreach (var task in tasks) host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().AddOrUpdateAsync(task));
                var list = host.Navigate<TasksViewModel>();
                host.Until(() => list.IsLoaded && list.ViewSource.View.Count == 2);
                Assert.Equal("Overdue", list.GetGrouping(0).Name);

                var screen = host.Navigate<TaskViewModel>(new EntityViewModel<DataTask>.NavObject { Guid = tasks[0].Guid });
                host.Until(() => screen.IsLoaded);
                screen.MarkAsCompleteCommand.Execute(null);
                // Completing the first task leaves only Worksheet in the view.
                host.Until(() => list.ViewSource.View.Select(t => t.Title).SequenceEqual(new[] { "Worksheet" }));

                screen = host.Navigate<TaskViewModel>(new EntityViewModel<DataTask>.NavObject { Guid = tasks[1].Guid });
                host.Until(() => screen.IsLoaded);
                screen.DeleteWithConfirmationCommand.Execute(null);
                // Delete asks first; the test waits for the dialog's OK button and presses it.
                host.Until(() => ShownDialog.Buttons.Contains("OK"));
                ShownDialog.Press("OK");
                // The completed task is hidden from the view but still counts in Items, so one
                // item left means only the deleted task has left the data.
                host.Until(() => list.Items.Count == 1);
            }
        }

        [Fact]
        public void ASearchLoadsTheTaskListOnce()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var subject = host.Await(() => JobSteps.AddSubjectAsync("Chemistry"));
                host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().AddOrUpdateAsync(new DataTask { SubjectGuid = subject.Guid, Title = "Lab report", DueDate = DateTime.Today.AddDays(1) }));
                var list = host.Navigate<TasksViewModel>();
                host.Until(() => list.IsLoaded && list.Items.Count == 1);
                var loads = 0;
                // Counts change notifications for Items, one per reload of the list.
                list.PropertyChanged += (s, e) => loads += e.PropertyName == nameof(list.Items) ? 1 : 0;

                var searching = list.ProcessQueryText("lab");
                host.Until(() => searching.IsCompleted);
                // Settle lets any late reload land before counting, so a second load would show up
                // as 2.
                host.Settle();

                Assert.Equal(1, loads);
                Assert.Equal("Lab report", list.ViewSource.View.Single().Title);
            }
        }

        [Fact]
        public void TheDashboardTakesInAClassThatArrivesBySync()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var dashboard = host.Navigate<DashboardViewModel>();
                host.Until(() => dashboard.IsLoaded);

                // The other device is disposed before the app syncs, so the class can reach the
                // dashboard only through the server.
                using (var tablet = host.OtherDevice("tomas@example.org", "battery staple"))
                {
                    var maths = new Subject { Guid = Guid.NewGuid(), Name = "Maths", Color = "blue", CreatedAt = DateTime.UtcNow, NeedsSyncing = true };
                    host.Await(async () =>
                    {
                        await tablet.DataStore.AddAsync(maths);
                        // All days from 9 to 10 puts the class on the dashboard whatever today is.
                        await tablet.DataStore.AddAsync(new Class { Guid = Guid.NewGuid(), SubjectGuid = maths.Guid, Module = "Algebra", Type = ClassType.Recurring, CreatedAt = DateTime.UtcNow, NeedsSyncing = true,
                            Times = new ObservableCollection<ClassTime> { new ClassTime { Days = DaysOfWeek.All, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10) } } });
                        await tablet.Sync.SyncAsync();
                    });
                }

                // TrySync starts the app's sync without awaiting it; the dashboard is polled until
                // an entry titled subject and module appears.
                Mvx.IoCProvider.Resolve<ISyncService>().TrySync();
                host.Until(() => dashboard.Entries?.Any(e => e.Title == "Maths: Algebra") == true);
            }
        }
    }
}
