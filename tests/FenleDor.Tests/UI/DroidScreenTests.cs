using System;
using System.Linq;
using System.Reflection;
using Android.Widget;
using AndroidX.AppCompat.Widget;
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
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Tests.UI
{
    /// <summary>
    /// What the Android screens show and do, read from their views.
    /// </summary>
    [Collection(JobHost.Collection)]
    public class DroidScreenTests
    {
        private static Fragment Front(JobHost host) => ((FragmentActivity)host.Top).SupportFragmentManager.Fragments.Last();

        [Fact]
        public async Task TheCalendarTitlesPopupOpensTheViewPickedInIt()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                await host.NavigateAsync<CalendarWeekViewModel>();

                foreach (var (item, shown) in new[] { (Resource.Id.menu_calendarmonth, typeof(CalendarMonthViewModel)), (Resource.Id.menu_calendarweek, typeof(CalendarWeekViewModel)) })
                {
                    // The popup the title opens, with the fragment's handler of its items.
                    var fragment = Front(host);
                    var popup = new PopupMenu(host.Top, null);
                    popup.MenuInflater.Inflate(Resource.Menu.calendar_view_primary, popup.Menu);
                    popup.MenuItemClick += (EventHandler<PopupMenu.MenuItemClickEventArgs>)fragment.GetType().BaseType
                        .GetMethod("PopupOnMenuItemClick", BindingFlags.Instance | BindingFlags.NonPublic).CreateDelegate(typeof(EventHandler<PopupMenu.MenuItemClickEventArgs>), fragment);

                    popup.PerformItemClick(popup.Menu.FindItem(item));
                    host.Until(() => host.Shown?.GetType() == shown);
                }
            }
        }

        [Fact]
        public async Task TheUpdateWarningWordsADeadlineWeeksOrMonthsAway()
        {
            using (var host = new JobHost())
            {
                host.SignIn("tomas@example.org", "battery staple");
                var storage = Mvx.IoCProvider.Resolve<IStorageProvider>();
                host.Until(() => storage.GetSetting<JObject>("FORCE_UPDATE_APP_VERSION") != null);

                foreach (var (days, wording) in new[] { (20, "2 weeks"), (75, "2 months") })
                {
                    storage.AddOrUpdateSetting("FORCE_UPDATE_APP_VERSION", new JObject { ["minimum_version"] = "99.0.0", ["deadline"] = DateTime.Today.AddDays(days) });
                    await host.NavigateAsync<UpdateWarningViewModel>();

                    Assert.Equal($"Please update FenleDor within {wording}.", Front(host).View.FindViewById<TextView>(Resource.Id.tvMessage).Text);
                }
            }
        }

        [Fact]
        public async Task ATeachersTimetableSettingsNameTheSchool()
        {
            using (var host = new JobHost())
            {
                host.SignIn("h.marsh@harbourside.example", "red ink");
                var settings = await host.NavigateAsync<TimetableSettingsViewModel>();
                host.Until(() => settings.User != null);

                Assert.StartsWith("These settings are applicable to all teachers and students in Harbourside Academy.",
                    host.Top.FindViewById<TextView>(Resource.Id.timetableNotManagedByYouTextView).Text);
            }
        }
    }
}
