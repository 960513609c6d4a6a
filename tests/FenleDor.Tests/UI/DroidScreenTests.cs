/*
 * Drives the Android screens through JobHost and reads their views. The calendar's toolbar title
 * opens a popup whose Month and Week items switch the view. The update warning words a deadline 20
 * days away in weeks and 75 days away in months. A teacher's timetable settings name the school.
 */
using System;
using System.Linq;
using System.Reflection;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using FenleDor.Data;
using FenleDor.Droid;
using FenleDor.Tests.Jobs;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Calendar;
using FenleDor.UI.ViewModels.Settings;
using MvvmCross;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenleDor.Tests.UI
{
    /// <summary>
    /// What the Android screens show and do, read from their views.
    /// </summary>
    [Collection(JobHost.Collection)]
    public class DroidScreenTests
    {
        [Fact]
        public void TheCalendarTitlesPopupOpensTheViewPickedInIt()
        {
            using (var host = JobSteps.SignedIn())
            {
                host.OpenFromDrawer<CalendarWeekViewModel>("Calendar");

                // Month is picked first because the calendar opens on the week view; Week then
                // switches back.
                foreach (var (item, shown) in new[] { ("Month", typeof(CalendarMonthViewModel)), ("Week", typeof(CalendarWeekViewModel)) })
                {
                    // The title that the calendar puts in the toolbar.
                    Screen.Tap(((AppCompatActivity)host.Top).SupportActionBar.CustomView);
                    host.TapPopup(item);
                    // Polls until navigation reaches the picked view model instead of asserting at
                    // once.
                    host.Until(() => host.Shown?.GetType() == shown);
                }
            }
        }

        [Fact]
        public void TheUpdateWarningWordsADeadlineWeeksOrMonthsAway()
        {
            using (var host = JobSteps.SignedIn())
            {
                var storage = Mvx.IoCProvider.Resolve<IStorageProvider>();
                // Waits until a forced-update setting exists, so the values written below replace
                // it rather than being replaced.
                host.Until(() => storage.GetSetting<JObject>("FORCE_UPDATE_APP_VERSION") != null);

                foreach (var (days, wording) in new[] { (20, "2 weeks"), (75, "2 months") })
                {
                    // 20 days must read as 2 weeks and 75 days as 2 months; 99.0.0 keeps the
                    // warning in force.
                    storage.AddOrUpdateSetting("FORCE_UPDATE_APP_VERSION", new JObject { ["minimum_version"] = "99.0.0", ["deadline"] = DateTime.Today.AddDays(days) });
                    host.Navigate<UpdateWarningViewModel>();

                    Assert.Equal($"Please update FenleDor within {wording}.", host.Text(Resource.Id.tvMessage));
                }
            }
        }

        [Fact]
        public void ATeachersTimetableSettingsNameTheSchool()
        {
            using (var host = new JobHost())
            {
                host.SignIn("h.marsh@harbourside.example", "red ink");
                var settings = host.Navigate<TimetableSettingsViewModel>();
                // The text is read only after the view model has its user.
                host.Until(() => settings.User != null);

                Assert.StartsWith("These settings are applicable to all teachers and students in Harbourside Academy.", host.Text(Resource.Id.timetableNotManagedByYouTextView));
            }
        }
    }
}
