using System;
using System.Linq;
using FenleDor.Configuration;
using FenleDor.Data;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Views;
using FenleDor.UI.Models;
using FenleDor.UI.ViewModels;
using MvvmCross;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    [Collection(JobHost.Collection)]
    public class JobsUpdateTests
    {
        private static IStorageProvider Storage => Mvx.IoCProvider.Resolve<IStorageProvider>();

        [Fact]
        public void Job23_AfterTheUpdateFrom30TheLauncherUpgradesItsJsonFilesIntoTheDatabase()
        {
            using (var host = JobSteps.SignedIn())
            {
                // 3.0 kept the data in JSON files; one task lost its subject, so it cannot be kept.
                var subject = new { guid = Guid.NewGuid(), user_id = 102, created = new DateTime(2015, 9, 1), name = "Chemistry", color = "green" };
                var lost = new { guid = Guid.NewGuid(), user_id = 102, created = new DateTime(2015, 9, 1), name = "Latin", color = "red" };
                host.Await(async () =>
                {
                    await Storage.WriteFileContentsAsync("Subjects.json", JsonConvert.SerializeObject(new[] { subject }));
                    await Storage.WriteFileContentsAsync("Classes.json", "[]");
                    await Storage.WriteFileContentsAsync("Exams.json", "[]");
                    await Storage.WriteFileContentsAsync("Tasks.json", JsonConvert.SerializeObject(new[] { ("Lab report", subject), ("Translation", lost) }.Select(x => new { guid = Guid.NewGuid(), subject = x.Item2, title = x.Item1, due_date = DateTime.Today.AddDays(3) })));
                });
                host.Settle();
                Storage.AddOrUpdateSetting("APP_VERSION", "3.0.0");

                var started = host.StartedActivities.Count;
                host.Restart();
                host.Until(() => host.StartedActivities.Last().Component?.Type == typeof(CoreView));

                Assert.Contains(host.StartedActivities.Skip(started), x => x.Component?.Type == typeof(UpgradeView));
                Assert.IsType<DashboardViewModel>(host.Shown);
                Assert.Equal(CalvezaConfig.Current.AppVersionName, Storage.GetSetting<string>("APP_VERSION"));
                Assert.Equal("Lab report", Assert.Single(host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().GetAllNonDeletedAsync())).Title);
            }
        }

        [Fact]
        public void Job24_AnOutdatedVersionIsWarnedUntilTheApisDeadlineAndThenOnlyOffersTheUpdate()
        {
            using (var host = JobSteps.SignedIn())
            {
                host.Until(() => Storage.GetSetting<JObject>("FORCE_UPDATE_APP_VERSION") != null);
                CalvezaConfig.Current = new InstalledVersion();

                try
                {
                    host.Settle();
                    host.Restart();
                    host.Until(() => host.Shown is UpdateWarningViewModel);

                    var warning = (UpdateWarningViewModel)host.Shown;
                    Assert.Equal((new DateTime(2027, 3, 1) - DateTime.Today).Days, warning.RemainingDaysInForceUpdate);
                    Assert.Equal(DurationType.Month, warning.RemainingDurationInForceUpdate.DurationType);

                    // The dashboard warns once.
                    host.Restart();
                    Assert.IsType<DashboardViewModel>(host.Shown);

                    // Later the API's deadline has passed.
                    Storage.AddOrUpdateSetting("FORCE_UPDATE_APP_VERSION", new JObject { ["minimum_version"] = "1.0.0", ["deadline"] = DateTime.Today.AddDays(-1) });
                    host.Restart();

                    var forced = Assert.IsType<ForceUpdateViewModel>(host.Shown);
                    forced.UpdateNowCommand.Execute(null);
                    Assert.StartsWith("market://details?id=", host.StartedActivities.Last().Data.ToString());
                }
                finally
                {
                    CalvezaConfig.Current = null;
                }
            }
        }

        private sealed class InstalledVersion : DroidConfig
        {
            public override string AppVersionName => "0.9.0";
        }
    }
}
