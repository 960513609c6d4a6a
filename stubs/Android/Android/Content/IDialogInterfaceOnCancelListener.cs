// Stands in for Android.Content.IDialogInterfaceOnCancelListener (Mono.Android).
using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }
}
