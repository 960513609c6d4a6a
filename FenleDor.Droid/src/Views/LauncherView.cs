using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using MvvmCross;
using MvvmCross.ViewModels;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Services;
using FenleDor.UI;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// The launcher's entry: sets up MvvmCross, lets the app start navigate to the first screen
    /// (forced update, upgrade, sign-in, welcome or dashboard, or the results of a search from
    /// outside the app) and closes, so Back never returns here.
    /// </summary>
    [Activity(Label = "FenleDor", MainLauncher = true)]
    [IntentFilter(new[] { Intent.ActionSearch }, Categories = new[] { Intent.CategoryDefault })]
    public class LauncherView : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            DroidBackgroundTaskHelper.EnsureInitialized(ApplicationContext);

            // The timer that refreshes the reminders, armed on every start and not only after a
            // reboot; arming it again replaces it.
            ScheduledTaskHelper.EnsureScheduledTask(ApplicationContext);

            var hint = Intent.Action == Intent.ActionSearch ? new SearchQueryHint(AppStartMode.Search, Intent.GetStringExtra(SearchManager.Query)) : null;

            Mvx.IoCProvider.Resolve<IMvxAppStart>().Start(hint);

            Finish();
        }
    }
}
