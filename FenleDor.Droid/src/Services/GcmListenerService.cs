/*
 * Handles incoming GCM messages in the background. It brings up the IoC container with Android
 * services when needed, attaches the Raygun client for the current user, and gets a push
 * notification service from IoC or builds one. It turns each bundle value into a JSON value or a
 * plain string and hands the resulting dictionary to that service. Exceptions are logged and
 * reported as bugs, and the base handler runs afterward.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Exceptions;
using Mindscape.Raygun4Net;
using FenleDor.Configuration;
using FenleDor.Diagnostics;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Platform.Push;
using FenleDor.Net;
using FenleDor.Services;
using Newtonsoft.Json;
using DroidLog = Android.Util.Log;

namespace FenleDor.Droid.Services
{
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" })]
    public class GcmListenerService : Android.Gms.Gcm.GcmListenerService
    {
        public override void OnMessageReceived(string from, Bundle data)
        {
            try
            {
                if (from.StartsWith("/topics/"))
                {
                    DroidLog.Debug("PNS", "Received topic notification, ignoring");
                }

                // The callback adds network and HTTP client registrations when the container is
                // initialized here.
                if (!BackgroundTaskHelper.CheckAndInitializeIoC<DroidConfig, Cirrious.MvvmCross.Community.Plugins.Sqlite.Droid.MvxDroidSQLiteConnectionFactory, DroidStorageProvider, DroidReminderScheduler, DroidBugReporter>(() =>
                {
                    Mvx.RegisterType<INetworkProvider, DroidNetworkProvider>();
                    Mvx.RegisterType<IHttpClientFactory, DroidHttpClientFactory>();
                }))
                {
                    // Returning here also skips the base call at the end of the method.
                    return;
                }

                var storageProvider = new DroidStorageProvider();

                try
                {
                    // Attaches only once per process; errors while reading the user or attaching
                    // are swallowed so they do not block the notification.
                    if (RaygunClient.Current == null)
                    {
                        var user = FenleDor.Data.User.GetCurrentAsync(storageProvider).ConfigureAwait(false).GetAwaiter().GetResult();

                        RaygunClient.Attach("RAYGUN_API_KEY", user?.Id.ToString());
                    }
                }
                catch { }

                IPushNotificationService pushNotificationService;

                // Without a registered service, one is built directly from the current config's
                // API settings and the same storage provider.
                if (!Mvx.TryResolve(out pushNotificationService))
                {
                    pushNotificationService = new DroidPushNotificationService(new HttpApiClient(((CalvezaConfig)CalvezaConfig<DroidConfig>.Current).ApiClientSettings, new DroidHttpClientFactory(), storageProvider));
                }

                var dictionary = new Dictionary<string, object>();

                foreach (var key in data.KeySet())
                {
                    var valueString = data.Get(key).ToString();
                    object valueObject;

                    if (!string.IsNullOrEmpty(valueString))
                    {
                        try
                        {
                            // For example "42" becomes a number and "{\"a\":1}" a JSON object,
                            // while "hello" throws and is kept as text.
                            valueObject = JsonConvert.DeserializeObject(valueString);
                        }
                        catch (JsonException)
                        {
                            valueObject = valueString;
                        }
                    }
                    else
                    {
                        // Empty values are kept as the empty string and are not parsed.
                        valueObject = valueString;
                    }

                    dictionary.Add(key, valueObject);
                }

                pushNotificationService.HandleRawNotification(dictionary);
            }
            catch (Exception e)
            {
                DroidLog.Error("PNS", "Caught exception whilst receiving push notification: " + e.ToLongString());

                // The report is tagged PNS, like the log line.
                Mvx.Resolve<IBugReporter>().Send(e, true, new[] { "PNS" });
            }

            // Reached after success or a caught exception, but not after the early return.
            base.OnMessageReceived(from, data);
        }
    }
}
