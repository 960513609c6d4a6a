// Stands in for Android.OS.IBinder (Mono.Android).
using Android.Runtime;

namespace Android.OS
{
    public interface IBinder : IJavaObject
    {
    }
}
