// Stands in for Google.Android.Material.Snackbar.Snackbar (Xamarin.Google.Android.Material): the code imports its
// namespace only.
namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
    }
}
