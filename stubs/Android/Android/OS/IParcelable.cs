// Stands in for Android.OS.IParcelable (Mono.Android).
using Android.Runtime;

namespace Android.OS
{
    public interface IParcelable : IJavaObject
    {
    }
}
