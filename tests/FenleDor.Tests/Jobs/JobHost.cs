using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using AndroidX.Fragment.App;
using FenleDor.Configuration;
using FenleDor.Data;
using FenleDor.Droid;
using FenleDor.Droid.Views;
using FenleDor.Net;
using FenleDor.Sync;
using FenleDor.Tests.Services;
using FenleDor.Tests.TestSupport;
using FenleDor.UI;
using FenleDor.UI.ViewModels;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using SQLite;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// The app started as Android starts it, on a fresh device with its own API stand-in (so no
    /// test sees another's server data): the home folder (files and the SQLite database) is a new
    /// temporary folder, the preferences, alarms, notifications and dialogs of the device are
    /// empty, and the resources are 003's. Creates the application, starts the launcher activity
    /// and then runs each activity that the app starts (create, start, resume; ClearTask closes
    /// the others, ClearTop those above the newest of its type, and a single-top one in front
    /// takes the intent). Tests that use it go in [Collection(JobHost.Collection)].
    /// </summary>
    public sealed class JobHost : IDisposable
    {
        public const string Collection = "Jobs";

        private static readonly string[] PreferenceFiles = { "IsolatedStorageSettings", "CALVEZA_REMINDERS" };

        private readonly List<Activity> _activities = new List<Activity>();
        private readonly string _home = Environment.GetEnvironmentVariable("HOME");
        private readonly string _apiBaseUri = Environment.GetEnvironmentVariable(CalvezaConfig.ApiBaseUriVariable);
        private readonly ApiServerFixture _api = new ApiServerFixture();
        private readonly string _folder;
        private int _handledIntents;

        public JobHost()
        {
            MvxSingleton.ClearAllSingletons();

            // The app's personal folder is $HOME/Documents here, and unset when that is missing.
            _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fenledor-" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.CreateDirectory(Path.Combine(_folder, "Documents"));
            Environment.SetEnvironmentVariable("HOME", _folder);

            ResourceLoader.ResourceDirectory = Path.Combine(AppContext.BaseDirectory, "Resources");
            ResourceLoader.ResourceType = typeof(Resource);
            ResourceLoader.PackageName = "fenledor.droid";

            Application = new CalvezaApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);

            foreach (var name in PreferenceFiles)
            {
                Application.GetSharedPreferences(name, FileCreationMode.Private).Edit().Clear().Commit();
            }

            Alarms.Clear();
            Notifications.Clear();
            Context.StartedActivities.Clear();
            Dialog.Shown.Clear();

            Application.OnCreate();
            Application.StartActivity(new Intent(Intent.ActionMain).SetClass(Application, typeof(LauncherView)).AddFlags(ActivityFlags.NewTask));
            RunStartedActivities();
        }

        public Application Application { get; }

        public Activity Top => _activities.LastOrDefault();

        /// <summary>
        /// The view model in front: of the last fragment of the top activity, else of the activity.
        /// </summary>
        public IMvxViewModel Shown => ((Top as FragmentActivity)?.SupportFragmentManager.Fragments.LastOrDefault() as IMvxView ?? Top as IMvxView)?.ViewModel;

        public List<AlarmManager.Alarm> Alarms => ((AlarmManager)Application.GetSystemService(Context.AlarmService)).Alarms;

        public Dictionary<int, Notification> Notifications => ((NotificationManager)Application.GetSystemService(Context.NotificationService)).Notifications;

        public List<Intent> StartedActivities => Context.StartedActivities;

        /// <summary>
        /// Fills in the sign-in screen in front and taps its sign-in button; returns its view model
        /// once the next screen is in front or an error is shown.
        /// </summary>
        public SignInViewModel SignIn(string email, string password)
        {
            var signIn = (SignInViewModel)Shown;
            var started = StartedActivities.Count;

            signIn.CalvezaEmail = email;
            signIn.CalvezaPassword = password;
            signIn.CalvezaSignInCommand.Execute(null);

            Until(() => StartedActivities.Count > started || signIn.ErrorMessage != null);
            WaitForSync();
            return signIn;
        }

        /// <summary>
        /// Navigates as the app does and returns the view model then in front.
        /// </summary>
        public async System.Threading.Tasks.Task<TViewModel> NavigateAsync<TViewModel>(object parameter = null) where TViewModel : IMvxViewModel
        {
            await Mvx.IoCProvider.Resolve<INavigationService>().Navigate<TViewModel>(parameter);
            RunStartedActivities();
            return (TViewModel)Shown;
        }

        /// <summary>
        /// Runs the activities that the app starts until the condition holds: the app's commands
        /// work in the background (they are async void).
        /// </summary>
        public void Until(Func<bool> condition)
        {
            Assert.True(SpinWait.SpinUntil(() =>
            {
                RunStartedActivities();
                return condition();
            }, TimeSpan.FromSeconds(30)));
        }

        /// <summary>
        /// Waits until the syncs that the app starts in the background (after signing in, after
        /// each save) are over, so that their results do not land while the test reads a screen.
        /// </summary>
        public void WaitForSync()
        {
            BackgroundWork.WaitUntilQuiet();
        }

        /// <summary>
        /// Launches the activities that the app started since; after each, those that finished
        /// close and the one then in front resumes. A screen that finishes stays in front, marked
        /// finishing, until the app starts another.
        /// </summary>
        public void RunStartedActivities()
        {
            while (_handledIntents < StartedActivities.Count)
            {
                Launch(StartedActivities[_handledIntents++]);

                var top = Top;
                _activities.Where(a => a.IsFinishing).ToList().ForEach(Close);
                if (Top != top) Top?.PerformResume();
            }
        }

        private void Launch(Intent intent)
        {
            var type = intent.Component?.Type;
            if (type == null) return;

            if (intent.Flags.HasFlag(ActivityFlags.ClearTask))
            {
                _activities.ToList().ForEach(Close);
            }

            var index = intent.Flags.HasFlag(ActivityFlags.ClearTop) ? _activities.FindLastIndex(a => a.GetType() == type) : -1;
            if (index >= 0) _activities.Skip(index + 1).ToList().ForEach(Close);

            var top = Top;
            if (top?.GetType() == type && (intent.Flags.HasFlag(ActivityFlags.SingleTop) || type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == LaunchMode.SingleTop))
            {
                top.PerformNewIntent(intent);
                return;
            }

            top?.PerformPause();

            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            _activities.Add(activity);
            activity.PerformCreate(null);

            if (!activity.IsFinishing)
            {
                activity.PerformStart();
                activity.PerformResume();
            }
        }

        private void Close(Activity activity)
        {
            _activities.Remove(activity);
            activity.PerformDestroy();
        }

        public void Dispose()
        {
            // Signs the device out and lets a sync still running end: the next test's device
            // shares the API address and the preferences, and must not get this one's data.
            Mvx.IoCProvider.Resolve<IStorageProvider>().RemoveSetting(HttpApiClient.AccessTokenSettingKey);
            WaitForSync();
            // The calendars load their neighbouring periods 750 ms after a change.
            Thread.Sleep(800);
            WaitForSync();

            _activities.ToList().ForEach(Close);
            MvxSingleton.ClearAllSingletons();
            SQLiteAsyncConnection.ResetPool();
            Environment.SetEnvironmentVariable("HOME", _home);
            Environment.SetEnvironmentVariable(CalvezaConfig.ApiBaseUriVariable, _apiBaseUri);
            _api.Dispose();
            try
            {
                Directory.Delete(_folder, true);
            }
            catch (IOException)
            {
                // A sync or save still running in the background wrote after the test; the
                // temporary folder stays.
            }
        }
    }
}
