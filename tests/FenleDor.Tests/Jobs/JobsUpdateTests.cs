/*
 * End-to-end tests of checks that run when the app starts. They move data kept in JSON files by an
 * older version into the database, and they warn about or block an app version below the server's
 * minimum. Each test changes stored files, settings or the config through the storage provider or
 * CalvezaConfig. It then calls host.Restart and checks which screen or dialog is shown.
 */
using System;
using System.Linq;
using Android.App;
using FenleDor.Configuration;
using FenleDor.Data;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Views;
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
        /// <summary>
        /// Resolved on each use from the IoC container, so it follows the container of the running
        /// host.
        /// </summary>
        private static IStorageProvider Storage => Mvx.IoCProvider.Resolve<IStorageProvider>();

        [Fact]
        public void Job23_AfterTheUpdateFrom30TheUpgradeScreenMovesTheJsonFilesIntoTheDatabaseOrOffersAFreshStart()
        {
            using (var host = JobSteps.SignedIn())
            {
                // 3.0 kept the data in JSON files; one task lost its subject, so it cannot be kept.
                var subject = new { guid = Guid.NewGuid(), user_id = 102, created = new DateTime(2015, 9, 1), name = "Chemistry", color = "green" };
                var lost = new { guid = Guid.NewGuid(), user_id = 102, created = new DateTime(2015, 9, 1), name = "Latin", color = "red" };
                // Each task embeds its subject object; the second task uses a subject missing from
                // Subjects.json.
                var tasks = JsonConvert.SerializeObject(new[] { ("Lab report", subject), ("Translation", lost) }.Select(x => new { guid = Guid.NewGuid(), subject = x.Item2, title = x.Item1, due_date = DateTime.Today.AddDays(3) }));

                // The second time a file no longer reads.
                foreach (var (tasksJson, screen) in new[] { (tasks, typeof(DashboardViewModel)), ("[{", typeof(UpgradeViewModel)) })
                {
                    host.Await(async () =>
                    {
                        // All four files are written on each pass, so the second pass starts from
                        // the same subjects and differs only in the tasks file.
                        await Storage.WriteFileContentsAsync("Subjects.json", JsonConvert.SerializeObject(new[] { subject }));
                        await Storage.WriteFileContentsAsync("Classes.json", "[]");
                        await Storage.WriteFileContentsAsync("Exams.json", "[]");
                        await Storage.WriteFileContentsAsync("Tasks.json", tasksJson);
                    });
                    host.Settle();
                    // An older stored app version makes the next start run the upgrade.
                    Storage.AddOrUpdateSetting("APP_VERSION", "3.0.0");
                    // Counts the started activities so that only those from this restart are
                    // searched.
                    var started = host.StartedActivities.Count;
                    host.Restart();
                    Assert.Contains(host.StartedActivities.Skip(started), x => x.Component?.Type == typeof(UpgradeView));
                    // The first pass ends on the dashboard; the unreadable tasks file leaves the
                    // upgrade screen shown.
                    Assert.IsType(screen, host.Shown);
                }

                // Only the task whose subject was in the subjects file reached the database.
                Assert.Equal("Lab report", Assert.Single(host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().GetAllNonDeletedAsync())).Title);
                host.Until(() => host.Top.Window.DecorView.Texts().Contains("Sorry, something went wrong while updating your data."));
                host.Tap("Start afresh");
                host.Until(() => ShownDialog.Text?.Contains("Any unsynced data will be lost and you will be signed out.") == true);
                ShownDialog.Press("OK");
                host.Until(() => host.Shown is SignInViewModel);
                // After the fresh start, the stored version equals the running app's version name.
                Assert.Equal(CalvezaConfig.Current.AppVersionName, Storage.GetSetting<string>("APP_VERSION"));
            }
        }

        [Fact]
        public void Job24_AnOutdatedVersionIsWarnedOnceUntilTheApisDeadlineAndThenOnlyOffersTheUpdate()
        {
            using (var host = JobSteps.SignedIn())
            {
                // Waits until the minimum-version data from the server is stored.
                host.Until(() => Storage.GetSetting<JObject>("FORCE_UPDATE_APP_VERSION") != null);
                // Replaces the config so the app reports a version below the minimum; the finally
                // block resets it so later tests use the normal config.
                CalvezaConfig.Current = new InstalledVersion();

                try
                {
                    host.Restart();
                    host.Until(() => ShownDialog.Buttons.Contains("OK"));
                    // Months left are whole 30-day blocks up to the deadline; for example, 95 days
                    // gives 3 months and the plural form.
                    var months = (new DateTime(2027, 3, 1) - DateTime.Today).Days / 30;
                    Assert.Equal($"A new version of FenleDor is available\nPlease update FenleDor within {months} month{(months == 1 ? "" : "s")}.\nOK", ShownDialog.Text);
                    ShownDialog.Press("OK");
                    host.Settle();
                    Assert.Empty(Dialog.Shown);
                    Assert.IsType<DashboardViewModel>(host.Shown);

                    // The dashboard warns once.
                    host.Restart();
                    Assert.Empty(Dialog.Shown);

                    // Later the API's deadline has passed.
                    Storage.AddOrUpdateSetting("FORCE_UPDATE_APP_VERSION", new JObject { ["minimum_version"] = "1.0.0", ["deadline"] = DateTime.Today.AddDays(-1) });
                    host.Restart();

                    Assert.Equal(new[] { "This version of FenleDor is no longer supported", "Update now" }, host.Top.Window.DecorView.Texts());
                    host.Tap("Update now");
                    Assert.StartsWith("market://details?id=", host.StartedActivities.Last().Data.ToString());
                }
                finally
                {
                    CalvezaConfig.Current = null;
                }
            }
        }

        /// <summary>
        /// Reports a fixed version name below the server's minimum and takes every other setting
        /// from the base config.
        /// </summary>
        private sealed class InstalledVersion : DroidConfig
        {
            public override string AppVersionName => "0.9.0";
        }
    }
}
