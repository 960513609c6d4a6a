// Stands in for Android.Widget.ICheckable (Mono.Android).
using Android.Runtime;

namespace Android.Widget
{
    public interface ICheckable : IJavaObject
    {
        bool Checked { get; set; }

        void Toggle();
    }
}
