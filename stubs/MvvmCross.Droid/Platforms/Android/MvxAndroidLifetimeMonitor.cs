// Stand-in for MvvmCross's MvxAndroidLifetimeMonitor, written for this project.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;

namespace MvvmCross.Platforms.Android
{
    /// <summary>
    /// Told of every activity's lifecycle through the application's activity lifecycle callbacks;
    /// knows the live activities and the top one.
    /// </summary>
    public class MvxAndroidLifetimeMonitor : Java.Lang.Object, IMvxAndroidCurrentTopActivity, Application.IActivityLifecycleCallbacks
    {
        private readonly List<Activity> _activities = new List<Activity>();

        public Activity Activity => _activities.LastOrDefault();

        /// <summary>
        /// The created activities not yet destroyed, the top one last.
        /// </summary>
        public IReadOnlyList<Activity> Activities => _activities.ToArray();

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => MoveToTop(activity);

        public void OnActivityResumed(Activity activity) => MoveToTop(activity);

        public void OnActivityDestroyed(Activity activity) => _activities.Remove(activity);

        private void MoveToTop(Activity activity)
        {
            _activities.Remove(activity);
            _activities.Add(activity);
        }
    }
}
