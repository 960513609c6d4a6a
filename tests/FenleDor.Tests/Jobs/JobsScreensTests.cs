using System;
using System.Linq;
using FenleDor.Data;
using FenleDor.Net;
using FenleDor.Reminders;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Settings;
using FenleDor.UI.ViewModels.View;
using MvvmCross;
using MvvmCross.Commands;
using Xunit;
using Task = System.Threading.Tasks.Task;
using DataTask = FenleDor.Data.Task;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsScreensTests
    {
        [Fact]
        public async Task Job20_ATaskIsCompletedOnItsScreenAndAnExamDeletedOnceTheDeleteIsConfirmed()
        {
            using (var host = JobSteps.SignedIn())
            {
                var (exam, tasks) = await JobSteps.AddExamAndTasksAsync();
                var taskScreen = await host.NavigateAsync<TaskViewModel>(new EntityViewModel<DataTask>.NavObject { Guid = tasks[0].Guid });
                host.Until(() => taskScreen.DueRelativeText != null);
                Assert.Equal("Chemistry Homework", taskScreen.SubTitle);
                taskScreen.MarkAsCompleteCommand.Execute(null);
                host.Until(() => Mvx.IoCProvider.Resolve<ITaskRepository>().GetAsync(tasks[0].Guid).Result.IsComplete);

                var examScreen = await host.NavigateAsync<ExamViewModel>(new EntityViewModel<Exam>.NavObject { Guid = exam.Guid });
                host.Until(() => examScreen.IsAfterToday);

                // Delete tapped by mistake is cancelled; the second time it is confirmed.
                foreach (var button in new[] { "Cancel", "OK" })
                {
                    examScreen.DeleteWithConfirmationCommand.Execute(null);
                    Assert.Contains("Are you sure?", ShownDialog.Text);
                    ShownDialog.Press(button);
                    host.WaitForSync();

                    Assert.Equal(button == "OK", host.Top.IsFinishing);
                    Assert.Equal(button == "OK", !(await Mvx.IoCProvider.Resolve<IExamRepository>().GetAllNonDeletedAsync()).Any());
                }
            }
        }

        [Fact]
        public async Task Job21_LeavingTheReminderAndGeneralSettingsStoresTheirChangesAndRedoesTheAlarms()
        {
            using (var host = JobSteps.SignedIn())
            {
                await JobSteps.AddExamAndTasksAsync();
                host.WaitForSync();
                var settings = await host.NavigateAsync<SettingsViewModel>();

                await ((IMvxAsyncCommand)settings.Settings.Single(x => x.Name == "Reminders").Command).ExecuteAsync();
                host.RunStartedActivities();
                var reminders = (ReminderSettingsViewModel)host.Shown;
                host.Until(() => reminders.Settings != null);
                reminders.Settings.ExamRemindersEnabled = false;
                host.Top.PerformStop();
                host.Until(() => host.AlarmedReminders().Select(x => x.Type).SequenceEqual(new[] { ReminderType.Task }));

                await ((IMvxAsyncCommand)settings.Settings.Single(x => x.Name == "General").Command).ExecuteAsync();
                host.RunStartedActivities();
                var general = (GeneralSettingsViewModel)host.Shown;
                host.Until(() => general.IsLoaded);
                general.FirstDayOfWeekValue = general.Days.Single(x => x.DayOfWeek == DayOfWeek.Sunday);
                host.Top.PerformStop();
                host.Until(() => Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser().Settings.FirstDayOfWeek == DayOfWeek.Sunday);
            }
        }

        [Fact]
        public async Task Job22_SigningOutSyncsFirstAndClearsTheDeviceButAsksWhenTheSyncFails()
        {
            using (var host = JobSteps.SignedIn())
            {
                var (_, tasks) = await JobSteps.AddExamAndTasksAsync();
                var settings = await host.NavigateAsync<SettingsViewModel>();
                await ((IMvxAsyncCommand)settings.SignOutCommand).ExecuteAsync(null);
                host.RunStartedActivities();

                Assert.IsType<SignInViewModel>(host.Shown);
                Assert.Null(Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser());
                Assert.Empty(await Mvx.IoCProvider.Resolve<ITaskRepository>().GetAllNonDeletedAsync());

                host.SignIn("tomas@example.org", "battery staple");
                host.Until(() => Mvx.IoCProvider.Resolve<ITaskRepository>().GetAsync(tasks[0].Guid).Result?.Title == "Lab report");

                // Once the server has ended the session, the sync before signing out fails: the
                // user is asked first, and Cancel keeps everything.
                await Mvx.IoCProvider.Resolve<IHttpApiClient>().PostJsonAsync("auth/sign-out", null);
                settings = await host.NavigateAsync<SettingsViewModel>();
                var signingOut = ((IMvxAsyncCommand)settings.SignOutCommand).ExecuteAsync(null);
                host.Until(() => ShownDialog.Text?.Contains("Cannot verify your data is synced.") == true);
                ShownDialog.Press("Cancel");
                await signingOut;
                Assert.NotNull(Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser());
            }
        }
    }
}
