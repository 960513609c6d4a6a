/*
 * Reacts to a GCM token refresh by opening the push channel again, so the new token is registered
 * and subscribed.
 */
using Android.App;
using Android.Gms.Gcm.Iid;
using Android.Util;
using Cirrious.CrossCore;
using FenleDor.Configuration;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Platform.Push;
using FenleDor.Net;
using FenleDor.Services;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace FenleDor.Droid.Services
{
    /// <summary>
    /// Refreshes the push notification channel whenever the GCM registration token changes.
    /// </summary>
    [Service(Exported = false), IntentFilter(new[] { "com.google.android.gms.iid.InstanceID" })]
    class GcmInstanceIDListenerService : InstanceIDListenerService
    {
        public override void OnTokenRefresh()
        {
            IPushNotificationService pushNotificationService;
            // If the dependency container has no push service registered, one is built by hand
            // from the Android configuration, an HTTP client factory and a storage provider.
            if (!Mvx.TryResolve(out pushNotificationService))
            {
                var httpClientFactory = new DroidHttpClientFactory();
                var httpApiClient = new HttpApiClient(CalvezaConfig<DroidConfig>.Current.ApiClientSettings, httpClientFactory, new DroidStorageProvider());

                pushNotificationService = new DroidPushNotificationService(httpApiClient);
            }

            // Blocks the service callback until the whole channel setup finishes.
            pushNotificationService.EnsureNotificationChannelAsync().ConfigureAwait(false).GetAwaiter().GetResult();
        }
    }
}
