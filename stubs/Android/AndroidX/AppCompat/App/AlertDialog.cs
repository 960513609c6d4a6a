// Stands in for AndroidX.AppCompat.App.AlertDialog (Xamarin.AndroidX.AppCompat): the code names it in aliases only.
using Android.App;
using Android.Content;

namespace AndroidX.AppCompat.App
{
    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context) : base(context)
        {
        }
    }
}
