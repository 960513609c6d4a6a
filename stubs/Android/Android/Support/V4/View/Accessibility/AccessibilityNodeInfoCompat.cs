// Stands in for Android.Support.V4.View.Accessibility.AccessibilityNodeInfoCompat (Xamarin.Android.Support.Compat).
namespace Android.Support.V4.View.Accessibility
{
    public class AccessibilityNodeInfoCompat : Java.Lang.Object
    {
    }
}
