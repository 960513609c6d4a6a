// Stands in for Android.OS.Binder (Mono.Android): a window token.
namespace Android.OS
{
    public class Binder : Java.Lang.Object, IBinder
    {
    }
}
