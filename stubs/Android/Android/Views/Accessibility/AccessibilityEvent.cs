// Stands in for Android.Views.Accessibility.AccessibilityEvent (Mono.Android).
namespace Android.Views.Accessibility
{
    public sealed class AccessibilityEvent : Java.Lang.Object
    {
        public bool Checked { get; set; }
    }
}
