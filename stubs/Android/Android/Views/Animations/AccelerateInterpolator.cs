// Stands in for Android.Views.Animations.AccelerateInterpolator (Mono.Android).
namespace Android.Views.Animations
{
    public class AccelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => input * input;
    }
}
