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
using DataTask = FenleDor.Data.Task;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsScreensTests
    {
        [Fact]
        public void Job21_LeavingTheReminderAndGeneralSettingsStoresTheirChangesAndRedoesTheAlarms()
        {
            using (var host = JobSteps.SignedIn())
            {
                host.Await(JobSteps.AddExamAndTasksAsync);
                host.Settle();
                var settings = host.Navigate<SettingsViewModel>();

                settings.Settings.Single(x => x.Name == "Reminders").Command.Execute(null);
                host.Until(() => (host.Shown as ReminderSettingsViewModel)?.Settings != null);
                var reminders = (ReminderSettingsViewModel)host.Shown;
                reminders.Settings.ExamRemindersEnabled = false;
                host.Top.OnBackPressed();
                host.Until(() => host.AlarmedReminders().Select(x => x.Type).SequenceEqual(new[] { ReminderType.Task }));

                settings.Settings.Single(x => x.Name == "General").Command.Execute(null);
                host.Until(() => (host.Shown as GeneralSettingsViewModel)?.IsLoaded == true);
                var general = (GeneralSettingsViewModel)host.Shown;
                general.FirstDayOfWeekValue = general.Days.Single(x => x.DayOfWeek == DayOfWeek.Sunday);
                host.Top.OnBackPressed();
                host.Until(() => Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser().Settings.FirstDayOfWeek == DayOfWeek.Sunday);
            }
        }

        [Fact]
        public void Job22_SigningOutSyncsFirstAndClearsTheDeviceButAsksWhenTheSyncFails()
        {
            using (var host = JobSteps.SignedIn())
            {
                var (_, tasks) = host.Await(JobSteps.AddExamAndTasksAsync);
                var settings = host.Navigate<SettingsViewModel>();
                settings.SignOutCommand.Execute(null);
                host.Until(() => host.Shown is SignInViewModel);

                Assert.Null(Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser());
                Assert.Empty(host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().GetAllNonDeletedAsync()));

                host.SignIn("tomas@example.org", "battery staple");
                host.Until(() => host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().GetAsync(tasks[0].Guid))?.Title == "Lab report");

                // Once the server has ended the session, the sync before signing out fails: the
                // user is asked first, and Cancel keeps everything.
                host.Await(() => Mvx.IoCProvider.Resolve<IHttpApiClient>().PostJsonAsync("auth/sign-out", null));
                settings = host.Navigate<SettingsViewModel>();
                settings.SignOutCommand.Execute(null);
                host.Until(() => ShownDialog.Text?.Contains("Cannot verify your data is synced.") == true);
                ShownDialog.Press("Cancel");
                host.Settle();
                Assert.IsType<SettingsViewModel>(host.Shown);
                Assert.NotNull(Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser());
            }
        }
    }
}
