/*
 * Registers the Google Play services GCM receiver for c2dm RECEIVE broadcasts, which only senders
 * holding the c2dm SEND permission can deliver.
 */
using Android.App;
using Android.Content;

namespace FenleDor.Droid.Services
{
    [BroadcastReceiver(Exported = true, Permission = "com.google.android.c2dm.permission.SEND")]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" },
           Categories = new[] { "@PACKAGE_NAME@" })]
    public class GcmReceiver : Android.Gms.Gcm.GcmReceiver
    {
        // A public parameterless constructor lets Android create the receiver from the manifest.
        public GcmReceiver()
        {

        }
    }
}
