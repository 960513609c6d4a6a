// Stands in for Android.Views.Animations.AnimationUtils (Mono.Android): an animation resource gives a plain Animation.
using Android.Content;

namespace Android.Views.Animations
{
    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }
}
