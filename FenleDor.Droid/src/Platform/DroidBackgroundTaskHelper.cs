/*
 * Prepares the MvvmCross app for work that starts outside the UI, such as broadcasts and push
 * messages. It attaches the bug reporter once a user can be looked up, then reports whether the
 * app may go on.
 */
using FenleDor.Data;
using FenleDor.Reminders;
using FenleDor.Versioning;
using Newtonsoft.Json;
using Serilog;
using MvvmCross;
using MvvmCross.Platforms.Android.Core;
using Mindscape.Raygun4Net;
using Android.Content;

namespace FenleDor.Droid.Platform
{
    public static class DroidBackgroundTaskHelper
    {
        public static bool EnsureInitialized(Context context)
        {
            MvxAndroidSetupSingleton
                .EnsureSingletonAvailable(context)
                .EnsureInitialized();

            try
            {
                if (RaygunClient.Current == null)
                {
                    var user = Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser();
                    DroidBugReporter.Attach(user?.Id.ToString());
                }
            } catch { }

            // Returns false while an upgrade is pending, so callers return early.
            return !Mvx.IoCProvider.Resolve<IUpgradeService>().RequiresUpgrade;
        }
    }
}
