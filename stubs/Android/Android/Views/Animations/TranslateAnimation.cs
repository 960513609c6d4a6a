// Stands in for Android.Views.Animations.TranslateAnimation (Mono.Android).
namespace Android.Views.Animations
{
    public class TranslateAnimation : Animation
    {
        /// <summary>
        /// Deltas ignored, unlike Android's.
        /// </summary>
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
        {
        }
    }
}
