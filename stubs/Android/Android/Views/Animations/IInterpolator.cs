// Stands in for Android.Views.Animations.IInterpolator (Mono.Android).
using Android.Animation;

namespace Android.Views.Animations
{
    public interface IInterpolator : ITimeInterpolator
    {
    }
}
