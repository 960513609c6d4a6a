using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using AndroidX.Fragment.App;
using MvvmCross.Views;
using FenleDor.Droid;
using FenleDor.Droid.Activities;
using FenleDor.UI.ViewModels;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace AndroidHost
{
    /// <summary>
    /// Does Android's part for the app and no more: installs it afresh, creates its application
    /// and its launcher activity, runs the activities that the app starts through their
    /// lifecycle (one task, as the intents' flags and the activities' launch modes say) and
    /// prints each screen that comes to the front, with its fragments and view models.
    /// With --sign-in EMAIL PASSWORD it then signs in on the sign-in screen, through its view
    /// model's command, as a user would; with --oauth PROVIDER EMAIL through a provider's page.
    /// </summary>
    public static class Program
    {
        private static readonly List<Activity> Activities = new List<Activity>();
        private static int _handledIntents;
        private static Activity _resumed;

        private static Activity Top => Activities.LastOrDefault();

        public static int Main(string[] args)
        {
            // The app's private storage, empty: a fresh install. The app keeps its files in .NET's
            // Personal folder, which is $HOME/Documents here.
            var dataDirectory = Path.Combine(AppContext.BaseDirectory, "data");
            if (Directory.Exists(dataDirectory)) Directory.Delete(dataDirectory, true);
            Directory.CreateDirectory(Path.Combine(dataDirectory, "Documents"));
            Environment.SetEnvironmentVariable("HOME", dataDirectory);

            ResourceLoader.ResourceDirectory = Path.Combine(AppContext.BaseDirectory, "Resources");
            ResourceLoader.ResourceType = typeof(Resource);
            ResourceLoader.PackageName = "fenledor.droid";

            // This thread is the app's main thread: what the app posts to it runs while the host
            // waits for the screen (Until).
            Looper.PrepareMainLooper();

            var appTypes = typeof(Resource).Assembly.GetTypes();
            var application = (Application)Activator.CreateInstance(
                appTypes.Single(t => t.GetCustomAttribute<ApplicationAttribute>() != null), IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            application.OnCreate();

            var launcherType = appTypes.Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            application.StartActivity(new Intent(Intent.ActionMain).SetClass(application, launcherType).AddFlags(ActivityFlags.NewTask));
            Until(() => Top != null);

            if (args.Length == 3 && args[0] == "--sign-in")
            {
                return SignIn(args[1], args[2]) ? 0 : 1;
            }

            if (args.Length == 3 && args[0] == "--oauth")
            {
                return SignInWithOAuth(application, args[1], args[2]) ? 0 : 1;
            }

            return 0;
        }

        private static bool SignIn(string email, string password)
        {
            if (!((Top as IMvxView)?.ViewModel is SignInViewModel signIn))
            {
                Console.WriteLine("The sign-in screen is not in front.");
                return false;
            }

            Console.WriteLine($"Signing in as {email}");
            signIn.CalvezaEmail = email;
            signIn.CalvezaPassword = password;
            signIn.CalvezaSignInCommand.Execute(null);

            var answered = Until(() => !(Top is IMvxView { ViewModel: SignInViewModel }) || signIn.ErrorMessage != null);

            if (!answered || signIn.ErrorMessage != null)
            {
                Console.WriteLine("Sign-in failed: " + (signIn.ErrorMessage ?? "no answer within 30 seconds"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the main thread (what the app posted to it, the activities it started) until the
        /// condition holds or 30 seconds have passed; false when they did.
        /// </summary>
        private static bool Until(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(30);
            for (; !condition(); Looper.MainLooper.WaitForMessage(10))
            {
                if (DateTime.UtcNow > deadline) return false;
                Looper.MainLooper.RunPending();
                RunStartedActivities();
            }

            return true;
        }

        /// <summary>
        /// Taps "Continue with PROVIDER" (google, facebook or office365) and plays the browser: the
        /// user names the account on the page that the app opened (login_hint), and the page's
        /// redirect goes, as Android sends it, to the activity that catches it.
        /// </summary>
        private static bool SignInWithOAuth(Application application, string provider, string email)
        {
            if (!((Top as IMvxView)?.ViewModel is SignInViewModel signIn))
            {
                Console.WriteLine("The sign-in screen is not in front.");
                return false;
            }

            var opened = Context.StartedActivities.Count;
            (provider == "google" ? signIn.GoogleSignInCommand : provider == "facebook" ? signIn.FacebookSignInCommand : signIn.Office365SignInCommand).Execute(null);
            Until(() => Context.StartedActivities.Count > opened);

            using (var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                var redirect = browser.GetAsync(Context.StartedActivities.Last().Data + "&login_hint=" + Uri.EscapeDataString(email)).Result.Headers.Location;
                Console.WriteLine($"Redirected to {redirect}");
                application.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(redirect.ToString())).SetClass(application, typeof(OAuthAuthenticatorActivity)).AddFlags(ActivityFlags.NewTask));
            }

            var answered = Until(() => !((Top as IMvxView)?.ViewModel is SignInViewModel shown) || shown.ErrorMessage != null);

            var error = answered ? ((Top as IMvxView)?.ViewModel as SignInViewModel)?.ErrorMessage : "no answer within 30 seconds";
            if (error != null) Console.WriteLine("Sign-in failed: " + error);

            return error == null;
        }

        private static void RunStartedActivities()
        {
            while (_handledIntents < Context.StartedActivities.Count)
            {
                Launch(Context.StartedActivities[_handledIntents++]);
                FinishFinishing();
                Print(Top);
            }
        }

        private static void Launch(Intent intent)
        {
            var type = intent.Component?.Type;

            if (type == null)
            {
                Console.WriteLine($"Opened outside the app: {intent.Action} {intent.Data}");
                return;
            }

            var singleTop = intent.Flags.HasFlag(ActivityFlags.SingleTop) || type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode == LaunchMode.SingleTop;

            if (intent.Flags.HasFlag(ActivityFlags.ClearTask)) Close(Activities.Count);

            // Clear-top closes the activities above the newest one of the type, and that one
            // too unless it takes the intent as single-top.
            var index = intent.Flags.HasFlag(ActivityFlags.ClearTop) ? Activities.FindLastIndex(a => a.GetType() == type) : -1;
            if (index >= 0) Close(Activities.Count - index - (singleTop ? 1 : 0));

            var previous = Top;

            if (previous?.GetType() == type && singleTop)
            {
                if (previous == _resumed)
                {
                    previous.PerformPause();
                    previous.PerformNewIntent(intent);
                    previous.PerformResume();
                }
                else
                {
                    previous.PerformNewIntent(intent);
                    Resume(previous);
                }

                return;
            }

            _resumed?.PerformPause();

            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            Activities.Add(activity);
            activity.PerformCreate(null);

            if (activity.IsFinishing)
            {
                Activities.Remove(activity);
                activity.PerformDestroy();
                _resumed?.PerformResume();
                return;
            }

            activity.PerformStart();
            activity.PerformResume();
            _resumed?.PerformStop();
            _resumed = activity;
        }

        /// <summary>
        /// Destroys the activities that finished; the one then in front resumes.
        /// </summary>
        private static void FinishFinishing()
        {
            foreach (var activity in Activities.Where(a => a.IsFinishing).ToList())
            {
                Close(activity);
            }

            if (Top != null && Top != _resumed) Resume(Top);
        }

        /// <summary>
        /// Brings a stopped activity back to the front.
        /// </summary>
        private static void Resume(Activity activity)
        {
            activity.PerformRestart();
            activity.PerformStart();
            activity.PerformResume();
            _resumed = activity;
        }

        private static void Close(int count)
        {
            for (; count > 0; count--) Close(Top);
        }

        private static void Close(Activity activity)
        {
            if (activity == _resumed)
            {
                activity.PerformPause();
                activity.PerformStop();
                _resumed = null;
            }

            Activities.Remove(activity);
            activity.PerformDestroy();
        }

        private static void Print(Activity activity)
        {
            if (activity == null) return;

            Console.WriteLine($"Screen: {activity.GetType().Name}{ViewModelOf(activity)}");

            foreach (var fragment in (activity as FragmentActivity)?.SupportFragmentManager.Fragments ?? Array.Empty<Fragment>())
            {
                Console.WriteLine($"  fragment: {fragment.GetType().Name}{ViewModelOf(fragment)}");
            }
        }

        private static string ViewModelOf(object view)
        {
            var viewModel = (view as IMvxView)?.ViewModel;

            return viewModel == null ? "" : $", view model: {viewModel.GetType().Name}";
        }
    }
}
