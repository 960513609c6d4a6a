// Stands in for Android.Views.Animations.AccelerateDecelerateInterpolator (Mono.Android).
using System;

namespace Android.Views.Animations
{
    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2 + 0.5);
    }
}
