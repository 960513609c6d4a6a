// Stands in for Android.Views.IViewParent (Mono.Android).
using Android.Runtime;

namespace Android.Views
{
    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
    }
}
