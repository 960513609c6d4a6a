// Stands in for Android.Gms.Common.GoogleApiAvailability (Xamarin.GooglePlayServices.Base): this device has Play
// services.
using Android.Content;

namespace Android.Gms.Common
{
    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;
    }
}
