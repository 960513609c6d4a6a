// Stands in for Android.Content.IDialogInterfaceOnShowListener (Mono.Android).
using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterfaceOnShowListener : IJavaObject
    {
        void OnShow(IDialogInterface dialog);
    }
}
