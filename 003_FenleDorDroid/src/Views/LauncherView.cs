using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using MvvmCross;
using MvvmCross.ViewModels;
using FenleDor.Droid.Platform;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// The launcher's entry: sets up MvvmCross, lets the app start navigate to the first screen
    /// (forced update, upgrade, sign-in, welcome or dashboard) and closes, so Back never returns
    /// here.
    /// </summary>
    [Activity(Label = "FenleDor", MainLauncher = true)]
    public class LauncherView : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            DroidBackgroundTaskHelper.EnsureInitialized(ApplicationContext);

            Mvx.IoCProvider.Resolve<IMvxAppStart>().Start();

            Finish();
        }
    }
}
