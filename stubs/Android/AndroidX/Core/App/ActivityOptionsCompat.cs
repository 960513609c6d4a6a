// Stands in for AndroidX.Core.App.ActivityOptionsCompat (Xamarin.AndroidX.Core): how an activity start is animated,
// as a bundle of options.
using Android.OS;

namespace AndroidX.Core.App
{
    public class ActivityOptionsCompat : Java.Lang.Object
    {
        readonly Bundle _bundle = new Bundle();

        ActivityOptionsCompat(string animation)
        {
            _bundle.PutString("android:activity.animType", animation);
        }

        public static ActivityOptionsCompat MakeSceneTransitionAnimation(Android.App.Activity activity, Android.Views.View sharedElement, string sharedElementName)
        {
            var options = new ActivityOptionsCompat("sceneTransition");
            options._bundle.PutString("android:activity.sharedElementName", sharedElementName);
            return options;
        }

        /// <summary>
        /// The source view and rectangle are ignored here; the real options record them for the
        /// animation.
        /// </summary>
        public static ActivityOptionsCompat MakeScaleUpAnimation(Android.Views.View source, int startX, int startY, int startWidth, int startHeight) => new ActivityOptionsCompat("scaleUp");

        public Bundle ToBundle() => _bundle;
    }
}
