// Stands in for Android.OS.Looper (Mono.Android).
namespace Android.OS
{
    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();

        public static Looper MyLooper() => MainLooper;
    }
}
