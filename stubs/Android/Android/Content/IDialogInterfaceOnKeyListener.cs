// Stands in for Android.Content.IDialogInterfaceOnKeyListener (Mono.Android).
using Android.Runtime;
using Android.Views;

namespace Android.Content
{
    public interface IDialogInterfaceOnKeyListener : IJavaObject
    {
        bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e);
    }
}
