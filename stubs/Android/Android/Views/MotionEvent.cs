// Stands in for Android.Views.MotionEvent (Mono.Android).
namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        public float GetX() => 0f;

        public float GetY() => 0f;
    }
}
