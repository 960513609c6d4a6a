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
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using FenleDor.Configuration;
using FenleDor.Data;
using FenleDor.Droid;
using FenleDor.Droid.Views;
using FenleDor.Net;
using FenleDor.Sync;
using FenleDor.Tests.Services;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Xunit;

namespace FenleDor.Tests.Jobs
{
    /// <summary>
    /// The app started as Android starts it, on a fresh device with its own API stand-in (so no
    /// test sees another's server data): the home folder (files, preferences and the SQLite
    /// database) is a new temporary folder, the alarms, notifications, dialogs and popups of the
    /// device are empty, and the resources are FenleDor.Droid's. The test's thread is the app's main thread:
    /// what the app posts to it (awaits on it, bindings of changes made elsewhere) runs while the
    /// test waits in <see cref="Until"/>. The host creates the application, starts the launcher
    /// activity and runs each activity that the app starts (create, start, resume; the one below
    /// pauses, then stops; ClearTask closes the others, ClearTop those above the newest of its
    /// type, and a single-top one in front takes the intent); a closed activity pauses, stops and
    /// is destroyed. Tests that use it go in [Collection(JobHost.Collection)].
    /// </summary>
    public sealed class JobHost : IDisposable
    {
        public const string Collection = "Jobs";

        private readonly List<Activity> _activities = new List<Activity>();
        private readonly string _home = Environment.GetEnvironmentVariable("HOME");
        private readonly string _apiBaseUri = Environment.GetEnvironmentVariable(CalvezaConfig.ApiBaseUriVariable);
        private readonly ApiServerFixture _api = new ApiServerFixture();
        private readonly string _folder;
        private Activity _resumed;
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

            Looper.PrepareMainLooper();
            Application = new CalvezaApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);

            Alarms.Clear();
            Notifications.Clear();
            Context.StartedActivities.Clear();
            Dialog.Shown.Clear();
            PopupMenu.Shown.Clear();

            Application.OnCreate();
            Application.StartActivity(new Intent(Intent.ActionMain).SetClass(Application, typeof(LauncherView)).AddFlags(ActivityFlags.NewTask));
            Settle();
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
        /// Runs the main thread (what the app posted to it, the activities it started) until the
        /// condition holds, for 30 seconds at most.
        /// </summary>
        public void Until(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            for (RunOnce(); !condition(); RunOnce())
            {
                Assert.True(DateTime.UtcNow < deadline, $"The screen did not come to the expected state within 30 seconds; {Top?.GetType().Name} shows: "
                    + string.Join(" | ", this.Roots().SelectMany(r => r.Texts())));
                Looper.MainLooper.WaitForMessage(10);
            }
        }

        /// <summary>
        /// Runs the main thread until the app's background work is over: the sync service idle,
        /// and nothing posted to the main thread for 200 ms.
        /// </summary>
        public void Settle()
        {
            var sync = Mvx.IoCProvider.TryResolve(out ISyncService service) ? service : null;
            var quietSince = DateTime.UtcNow;
            Until(() =>
            {
                if (sync?.Status > SyncStatus.Idle) quietSince = DateTime.UtcNow;
                return DateTime.UtcNow - quietSince > TimeSpan.FromMilliseconds(200);
            });
        }

        /// <summary>
        /// Runs arrangement work (data stored behind the app's back) off the main thread while the
        /// main thread goes on.
        /// </summary>
        public T Await<T>(Func<System.Threading.Tasks.Task<T>> work)
        {
            var task = System.Threading.Tasks.Task.Run(work);
            Until(() => task.IsCompleted);
            return task.GetAwaiter().GetResult();
        }

        public void Await(Func<System.Threading.Tasks.Task> work) => Await(async () =>
        {
            await work();
            return true;
        });

        /// <summary>
        /// One turn of the main thread: what is due, then the activities started since; after
        /// each, those that finished close and the one then in front resumes.
        /// </summary>
        private void RunOnce()
        {
            Looper.MainLooper.RunPending();
            do
            {
                if (_handledIntents < StartedActivities.Count) Launch(StartedActivities[_handledIntents++]);
                _activities.Where(a => a.IsFinishing).ToList().ForEach(Close);
                if (Top != null && Top != _resumed) Resume(Top);
            }
            while (_handledIntents < StartedActivities.Count);
        }

        private void Launch(Intent intent)
        {
            var type = intent.Component?.Type;
            if (type == null) return;

            var singleTop = intent.Flags.HasFlag(ActivityFlags.SingleTop) || type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == LaunchMode.SingleTop;

            if (intent.Flags.HasFlag(ActivityFlags.ClearTask))
            {
                _activities.AsEnumerable().Reverse().ToList().ForEach(Close);
            }

            var index = intent.Flags.HasFlag(ActivityFlags.ClearTop) ? _activities.FindLastIndex(a => a.GetType() == type) : -1;
            if (index >= 0) _activities.Skip(index + (singleTop ? 1 : 0)).Reverse().ToList().ForEach(Close);

            if (Top?.GetType() == type && singleTop)
            {
                var top = Top;
                if (top == _resumed) top.PerformPause();
                top.PerformNewIntent(intent);
                Resume(top);
                return;
            }

            var previous = _resumed;
            previous?.PerformPause();

            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            _activities.Add(activity);
            activity.PerformCreate(null);

            if (activity.IsFinishing)
            {
                _activities.Remove(activity);
                activity.PerformDestroy();
                previous?.PerformResume();
                return;
            }

            activity.PerformStart();
            activity.PerformResume();
            previous?.PerformStop();
            _resumed = activity;
        }

        /// <summary>
        /// Brings an activity to the front: a stopped one restarts first.
        /// </summary>
        private void Resume(Activity activity)
        {
            if (activity != _resumed)
            {
                activity.PerformRestart();
                activity.PerformStart();
            }

            activity.PerformResume();
            _resumed = activity;
        }

        private void Close(Activity activity)
        {
            if (activity == _resumed)
            {
                activity.PerformPause();
                activity.PerformStop();
                _resumed = null;
            }

            _activities.Remove(activity);
            activity.PerformDestroy();
        }

        public void Dispose()
        {
            // Signs the device out and lets a sync still running end: the next test's device
            // shares the API address, and must not get this one's data. The calendars load their
            // neighbouring periods 750 ms after a change.
            Mvx.IoCProvider.Resolve<IStorageProvider>().RemoveSetting(HttpApiClient.AccessTokenSettingKey);
            Settle();
            Thread.Sleep(800);
            Settle();

            _activities.AsEnumerable().Reverse().ToList().ForEach(Close);

            // What the app posted to its main thread still runs once it has quit: a calendar page's
            // load waits there while it holds the lock that all pages share, which the next test's
            // pages would otherwise wait for in vain. Database connections stay open, for that work
            // and for the tests that run beside this one: closing one under a running statement
            // ends the process.
            Looper.QuitMainLooper();
            MvxSingleton.ClearAllSingletons();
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
