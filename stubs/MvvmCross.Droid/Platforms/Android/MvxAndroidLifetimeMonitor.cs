// Stand-in for MvvmCross's MvxAndroidLifetimeMonitor, written for this project.
using System.Collections.Generic;
using System.Linq;
using Android.App;

namespace MvvmCross.Platforms.Android
{
    /// <summary>
    /// Told by the Mvx activities of their lifecycle; knows the live activities and the top one.
    /// </summary>
    public class MvxAndroidLifetimeMonitor : IMvxAndroidCurrentTopActivity
    {
        private readonly List<Activity> _activities = new List<Activity>();

        public Activity Activity => _activities.LastOrDefault();

        /// <summary>
        /// The created activities not yet destroyed, the top one last.
        /// </summary>
        public IReadOnlyList<Activity> Activities => _activities.ToArray();

        public void OnCreate(Activity activity) => MoveToTop(activity);

        public void OnResume(Activity activity) => MoveToTop(activity);

        public void OnDestroy(Activity activity) => _activities.Remove(activity);

        private void MoveToTop(Activity activity)
        {
            _activities.Remove(activity);
            _activities.Add(activity);
        }
    }
}
