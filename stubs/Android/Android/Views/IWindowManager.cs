// Stands in for Android.Views.IWindowManager (Mono.Android).
using Android.Runtime;

namespace Android.Views
{
    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }
}
