// Stand-in for MvvmCross's IMvxAndroidCurrentTopActivity, written for this project.
using Android.App;

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidCurrentTopActivity
    {
        /// <summary>
        /// The activity most recently created or resumed that is not destroyed; null when none.
        /// </summary>
        Activity Activity { get; }
    }
}
