// Stands in for Android.Views.Animations.AlphaAnimation (Mono.Android).
namespace Android.Views.Animations
{
    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
        }
    }
}
