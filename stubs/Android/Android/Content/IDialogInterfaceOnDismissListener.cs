// Stands in for Android.Content.IDialogInterfaceOnDismissListener (Mono.Android).
using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }
}
