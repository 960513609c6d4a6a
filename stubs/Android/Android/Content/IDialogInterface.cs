// Stands in for Android.Content.IDialogInterface (Mono.Android).
using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterface : IJavaObject
    {
        void Cancel();

        void Dismiss();
    }
}
