using System;
using System.Linq;
using FenleDor.Data;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Schools;
using FenleDor.UI.ViewModels.Wizards;
using MvvmCross;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsWelcomeTests
    {
        [Fact]
        public void Job03_TheWelcomeScreenRefusesAnOutOfRangeDurationAndSavesTheClassDefaults()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var welcome = host.Navigate<WelcomeViewModel>();

                welcome.Settings.DefaultDuration = 0;
                welcome.DoneCommand.Execute(null);
                Assert.Contains("Something you've entered is not quite right", ShownDialog.Text);
                ShownDialog.Press("OK");

                welcome.Settings.DefaultDuration = 45;
                welcome.Settings.DefaultStartTime = new TimeSpan(8, 15, 0);
                welcome.DoneCommand.Execute(null);
                host.Until(() => ShownDialog.Text?.Contains("View Dashboard") == true);
                ShownDialog.Press("View Dashboard");

                host.Until(() => host.Shown is DashboardViewModel);
                var settings = Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser().Settings;
                Assert.Equal((45, new TimeSpan(8, 15, 0)), (settings.DefaultDuration, settings.DefaultStartTime));
            }
        }

        [Fact]
        public void Job04_TheSchoolWelcomeSetsUpTheSchoolAccountAndOpensTheDashboard()
        {
            using (var host = new JobHost())
            {
                host.SignIn("amira@harbourside.example", "correct horse");

                ((SchoolWelcomeViewModel)host.Shown).GetStartedCommand.Execute(null);

                host.Until(() => host.Shown is DashboardViewModel);
                Assert.NotNull(Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser().SetupAt);
            }
        }

        [Fact]
        public void Job05_JoinClassesFindsTheSchoolsClassesByTeacherAndJoinsTheChosenOnes()
        {
            using (var host = new JobHost())
            {
                host.SignIn("amira@harbourside.example", "correct horse");
                var join = host.Navigate<JoinClassesViewModel>();

                join.FindModeCommand.Execute(JoinClassesFindMode.Teacher);
                host.Until(() => join.Teachers?.Count == 2);
                Assert.False(join.NextStepCommand.CanExecute(null));

                foreach (var teacher in join.Teachers) join.SelectedTeachers.Add(teacher);
                join.NextStepCommand.Execute(null);
                host.Until(() => join.Classes?.Count() == 2);

                foreach (var cls in join.Classes) join.SelectedClasses.Add(cls);
                join.NextStepCommand.Execute(null);
                join.NextStepCommand.Execute(null);
                host.Until(() => join.Step == 4);

                var joined = host.Await(() => new ClassRepository().GetAllNonDeletedAsync());
                Assert.Equal(new[] { "Modern Europe", "Organic Chemistry" }, joined.Select(c => c.Module).OrderBy(m => m));
            }
        }
    }
}
