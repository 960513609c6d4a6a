using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using FenleDor.Configuration;
using FenleDor.Data;
using FenleDor.Data.Settings;
using FenleDor.Droid;
using FenleDor.Net;
using FenleDor.Reminders;
using FenleDor.Sync;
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
        public void Job21_EachSettingsPageShowsTheValueTappedInItsPopupAndSavesItWhenLeft()
        {
            using (var host = new JobHost())
            {
                host.SignIn("h.marsh@harbourside.example", "red ink");
                host.Await(async () =>
                {
                    // A class without a year keeps the old timetable settings in the list.
                    var (exam, _) = await JobSteps.AddExamAndTasksAsync();
                    await new ClassRepository().AddOrUpdateAsync(new Class { SubjectGuid = exam.SubjectGuid, Type = ClassType.Recurring });
                    await Mvx.IoCProvider.Resolve<IReminderService>().RunAsync();
                });
                host.OpenFromDrawer<SettingsViewModel>("Settings");
                // The pages that the user's school and timetable call for join the list as it loads.
                var shown = new[] { "General", "Dashboard", "Reminders", "Timetable", "Sync now", "Feedback and support", "Privacy policy", "Terms of use", "Facebook", "Twitter", CalvezaConfig.Current.AppVersionName };
                host.Until(() => ((View)host.Find<View>(Resource.Id.ListView).Parent).Texts().SequenceEqual(shown));
                Assert.Equal(new[] { ReminderType.Exam, ReminderType.Task }, host.AlarmedReminders().Select(x => x.Type));

                // The timetable's days are read while the week still starts on Monday.
                var changes = new[]
                {
                    ("Timetable", Resource.Id.modeLinearLayout, "Week Rotation"),
                    ("General", Resource.Id.firstDayOfWeek, "Sunday"),
                    ("Dashboard", Resource.Id.TasksTimescale, "Fourteen Days"),
                    ("Reminders", Resource.Id.ReminderSettings_ExamRemindersItem, "Never")
                };
                foreach (var (page, item, choice) in changes)
                {
                    Assert.DoesNotContain(choice, OpenSettingsPage(host, page, item));
                    host.Tap(item);
                    host.TapPopup(choice);
                    Assert.Contains(choice, host.Find<View>(item).Texts());
                    if (page == "Timetable") Assert.Equal(new[] { "1", "Mon, Tue, Wed, Thu, Fri" }, new[] { Resource.Id.setWeekLinearLayout, Resource.Id.daysLinearLayout }.SelectMany(id => host.Find<View>(id).Texts()));
                    host.Top.OnBackPressed();
                    host.Settle();
                }

                host.Until(() => host.AlarmedReminders().Select(x => x.Type).SequenceEqual(new[] { ReminderType.Task }));
                foreach (var (page, item, choice) in changes)
                {
                    Assert.Contains(choice, OpenSettingsPage(host, page, item));
                    host.Top.OnBackPressed();
                }

                // Another device of the user gets the settings; Sync now brings what it stored.
                using (var tablet = host.OtherDevice("h.marsh@harbourside.example", "red ink"))
                {
                    SyncCompletedEventArgs received = null;
                    tablet.Sync.Completed += (s, e) => received ??= e;
                    host.Await(async () =>
                    {
                        await tablet.DataStore.AddAsync(new Subject { Guid = Guid.NewGuid(), Name = "Biology", Color = "blue", CreatedAt = DateTime.UtcNow, NeedsSyncing = true });
                        await tablet.Sync.SyncAsync();
                    });
                    Assert.Equal((DayOfWeek.Sunday, DashboardTasksTimescale.FourteenDays), (received.User.Settings.FirstDayOfWeek, received.User.Settings.DashboardTasksTimescale));
                    Assert.Equal(TimetableMode.WeekRotation, host.Await(() => tablet.DataStore.GetSingleton<TimetableSettings>()).Mode);
                }

                host.Tap("Sync now");
                host.Until(() => host.Await(() => Mvx.IoCProvider.Resolve<ISubjectRepository>().GetAllNonDeletedAsync()).Any(x => x.Name == "Biology"));
                host.Tap("Privacy policy");
                Assert.Equal("https://www.planner-app.example/privacy-policy", host.StartedActivities.Last().Data.ToString());
            }
        }

        [Fact]
        public void Job22_SigningOutFromTheSettingsMenuSyncsFirstAndClearsTheDeviceButAsksWhenTheSyncFails()
        {
            using (var host = JobSteps.SignedIn())
            {
                var (_, tasks) = host.Await(JobSteps.AddExamAndTasksAsync);
                host.SignOut();
                Assert.Empty(host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().GetAllNonDeletedAsync()));

                host.SignIn("tomas@example.org", "battery staple");
                host.Until(() => host.Await(() => Mvx.IoCProvider.Resolve<ITaskRepository>().GetAsync(tasks[0].Guid))?.Title == "Lab report");

                // Once the server has ended the session, the sync before signing out fails: the
                // user is asked first; Cancel keeps the user signed in, Sign Out goes on.
                host.Await(() => Mvx.IoCProvider.Resolve<IHttpApiClient>().PostJsonAsync("auth/sign-out", null));
                host.OpenFromDrawer<SettingsViewModel>("Settings");
                foreach (var button in new[] { "Cancel", "Sign Out" })
                {
                    host.TapMenu(Resource.Id.SignOutOption);
                    host.Until(() => ShownDialog.Text?.Contains("Cannot verify your data is synced.") == true);
                    ShownDialog.Press(button);
                    host.Settle();
                }

                host.Until(() => host.Shown is SignInViewModel);
            }
        }

        /// <summary>
        /// On the settings screen, taps the list's row <paramref name="title"/> (its text is bound
        /// to the row's command) and returns the texts of the page's <paramref name="item"/> once
        /// it shows its value.
        /// </summary>
        private static string[] OpenSettingsPage(JobHost host, string title, int item)
        {
            var settings = host.Top;
            Screen.Tap(host.Rows(Resource.Id.ListView).SelectMany(r => r.Descendants()).OfType<TextView>().Single(v => v.Text == title));
            host.Until(() => host.Top != settings && host.Find<View>(item).Texts().Any());
            // The page is read before it is left, as a user does; the general page tracks its
            // settings' changes only once its load has ended, a moment after it shows them.
            host.Settle();
            return host.Find<View>(item).Texts();
        }
    }
}
