using Android.Content;
using Android.Views.Animations;

namespace FenleDor.Droid.Common
{
    /// <summary>
    /// The interpolators the screens animate with.
    /// </summary>
    public static class AnimationHelper
    {
        /// <summary>
        /// The material "fast out, slow in" curve.
        /// </summary>
        public static IInterpolator GetFastOutSlowInInterpolator(Context context)
        {
            return new CubicBezierInterpolator(0.4f, 0f, 0.2f, 1f);
        }
    }
}
