// Stands in for Android.Support.V4.App.ActivityCompat (Xamarin.Android.Support.Compat): the bindings import its
// namespace only.
namespace Android.Support.V4.App
{
    public class ActivityCompat : Java.Lang.Object
    {
    }
}
