using System;
using System.Collections.ObjectModel;
using System.Linq;
using Android.Widget;
using FenleDor.Data;
using FenleDor.Droid;
using FenleDor.Sync;
using FenleDor.Tests.Jobs;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Input;
using FenleDor.UI.ViewModels.View;
using FenleDor.UI.ViewModels.Wizards;
using MvvmCross;
using MvvmCross.Commands;
using Xunit;
using Task = System.Threading.Tasks.Task;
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
        private static async System.Threading.Tasks.Task<AcademicYear> SaveYearAsync(JobHost host, Guid guid, Action<AcademicYear> fill)
        {
            var input = await host.NavigateAsync<AcademicYearInputViewModel>(new BaseInputViewModel<AcademicYear>.NavObject { Guid = guid });
            host.Until(() => input.IsLoaded);
            fill(input.InputItem);
            await ((IMvxAsyncCommand)input.SaveCommand).ExecuteAsync();
            return input.InputItem;
        }

        [Fact]
        public async Task TheScheduleShowsANewYearAndARenamedOne()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var schedule = await host.NavigateAsync<ScheduleViewModel>();
                host.Until(() => schedule.IsLoaded);

                var added = await SaveYearAsync(host, Guid.Empty, y => (y.Name, y.StartDate, y.EndDate) = ("2026/27", DateTime.Today.AddDays(-30), DateTime.Today.AddDays(300)));
                host.Until(() => (schedule.SelectedSchedule as AcademicYear)?.Name == "2026/27");

                await SaveYearAsync(host, added.Guid, y => y.Name = "Year 11");
                host.Until(() => schedule.AcademicYears.Single().Name == "Year 11");
            }
        }

        [Fact]
        public async Task TheTaskListDropsATaskCompletedOrDeletedOnItsScreen()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var subject = new Subject { Name = "Chemistry", Color = "green" };
                await Mvx.IoCProvider.Resolve<ISubjectRepository>().AddOrUpdateAsync(subject);
                var tasks = new[] { "Lab report", "Worksheet" }.Select(t => new DataTask { SubjectGuid = subject.Guid, Title = t, DueDate = DateTime.Today.AddDays(-1) }).ToList();
                foreach (var task in tasks) await Mvx.IoCProvider.Resolve<ITaskRepository>().AddOrUpdateAsync(task);
                var list = await host.NavigateAsync<TasksViewModel>();
                host.Until(() => list.IsLoaded && list.ViewSource.View.Count == 2);
                Assert.Equal("Overdue", list.GetGrouping(0).Name);

                var screen = await host.NavigateAsync<TaskViewModel>(new EntityViewModel<DataTask>.NavObject { Guid = tasks[0].Guid });
                host.Until(() => screen.IsLoaded);
                screen.MarkAsCompleteCommand.Execute(null);
                host.Until(() => list.ViewSource.View.Select(t => t.Title).SequenceEqual(new[] { "Worksheet" }));

                screen = await host.NavigateAsync<TaskViewModel>(new EntityViewModel<DataTask>.NavObject { Guid = tasks[1].Guid });
                host.Until(() => screen.IsLoaded);
                screen.DeleteWithConfirmationCommand.Execute(null);
                ShownDialog.Press("OK");
                host.Until(() => list.Items.Count == 1);
            }
        }

        [Fact]
        public async Task ClassesJoinedBySubjectShowOnTheSchedule()
        {
            using (var host = new JobHost())
            {
                host.SignIn("amira@harbourside.example", "correct horse");
                var schedule = await host.NavigateAsync<ScheduleViewModel>();
                host.Until(() => schedule.IsLoaded);
                var join = await host.NavigateAsync<JoinClassesViewModel>();

                host.Top.FindViewById<Button>(Resource.Id.FindSchoolClasses).PerformClick();
                host.Until(() => join.Subjects?.Count == 2);
                // The layout gives the subject list no choice mode, so its rows are picked as a tap would.
                foreach (var subject in join.Subjects) join.SelectedSubjects.Add(subject);
                Assert.True(join.NextStepCommand.CanExecute(null));
                host.Top.FindViewById<Button>(Resource.Id.Next).PerformClick();
                host.Until(() => join.Classes?.Count() == 2);

                foreach (var cls in join.Classes) join.SelectedClasses.Add(cls);
                join.NextStepCommand.Execute(null);
                join.NextStepCommand.Execute(null);
                host.Until(() => join.Step == 4);
                host.Until(() => schedule.Classes.Count == 2);
            }
        }

        [Fact]
        public async Task ASubjectAddedFromAYearsSubjectListIsListedThere()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                await Mvx.IoCProvider.Resolve<IAcademicYearRepository>().AddOrUpdateAsync(new AcademicYear { Name = "2026/27", StartDate = DateTime.Today.AddDays(-30), EndDate = DateTime.Today.AddDays(300) });
                var subjects = await host.NavigateAsync<SubjectsViewModel>();
                host.Until(() => subjects.IsLoaded && subjects.SelectedSchedule != null);

                subjects.NewCommand.Execute(null);
                host.Until(() => (host.Shown as SubjectInputViewModel)?.IsLoaded == true);
                var input = (SubjectInputViewModel)host.Shown;
                input.InputItem.Name = "Biology";
                await ((IMvxAsyncCommand)input.SaveCommand).ExecuteAsync();

                host.Until(() => subjects.Items.Any(x => x.Name == "Biology"));
            }
        }

        [Fact]
        public async Task ASearchLoadsTheTaskListOnce()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var subject = new Subject { Name = "Chemistry", Color = "green" };
                await Mvx.IoCProvider.Resolve<ISubjectRepository>().AddOrUpdateAsync(subject);
                await Mvx.IoCProvider.Resolve<ITaskRepository>().AddOrUpdateAsync(new DataTask { SubjectGuid = subject.Guid, Title = "Lab report", DueDate = DateTime.Today.AddDays(1) });
                var list = await host.NavigateAsync<TasksViewModel>();
                host.Until(() => list.IsLoaded && list.Items.Count == 1);
                var loads = 0;
                list.PropertyChanged += (s, e) => loads += e.PropertyName == nameof(list.Items) ? 1 : 0;

                await list.ProcessQueryText("lab");
                host.WaitForSync();

                Assert.Equal(1, loads);
                Assert.Equal("Lab report", list.ViewSource.View.Single().Title);
            }
        }

        [Fact]
        public async Task TheDashboardTakesInAClassThatArrivesBySync()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var dashboard = await host.NavigateAsync<DashboardViewModel>();
                host.Until(() => dashboard.IsLoaded);

                using (var tablet = JobSteps.OtherDevice("tomas@example.org", "battery staple"))
                {
                    var maths = new Subject { Guid = Guid.NewGuid(), Name = "Maths", Color = "blue", CreatedAt = DateTime.UtcNow, NeedsSyncing = true };
                    await tablet.DataStore.AddAsync(maths);
                    await tablet.DataStore.AddAsync(new Class { Guid = Guid.NewGuid(), SubjectGuid = maths.Guid, Module = "Algebra", Type = ClassType.Recurring, CreatedAt = DateTime.UtcNow, NeedsSyncing = true,
                        Times = new ObservableCollection<ClassTime> { new ClassTime { Days = DaysOfWeek.All, StartTime = TimeSpan.FromHours(9), EndTime = TimeSpan.FromHours(10) } } });
                    await tablet.Sync.SyncAsync();
                }

                Mvx.IoCProvider.Resolve<ISyncService>().TrySync();
                host.Until(() => dashboard.Entries?.Any(e => e.Title == "Maths: Algebra") == true);
            }
        }
    }
}
