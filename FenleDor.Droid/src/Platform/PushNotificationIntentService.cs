/*
 * Handles push registration intents on a background IntentService while a shared partial wake lock
 * keeps the device awake. RunIntentInService acquires the lock and then starts this service with
 * the same intent. OnHandleIntent dispatches on the intent's action and always releases the lock
 * in its finally block, so each start is balanced by one release. On a registration intent, the
 * registration id is serialized to JSON and posted to the server through an HTTP client resolved
 * from the MvvmCross container.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore;
using FenleDor.Net;
using Newtonsoft.Json;
using FenleDor.UI;
using FenleDor.UI.ViewModels;
using Newtonsoft.Json.Linq;
using Debug = System.Diagnostics.Debug;

namespace FenleDor.Droid.Platform
{
    [Service]
    public class PushNotificationIntentService : IntentService
    {
        private const string WakeLockTag = "CALVEZA_PN_LOCK";
        /// <summary>
        /// Guards the lazy creation of the static wake lock and its release, since both can be
        /// reached from different threads.
        /// </summary>
        private static readonly object m_lock = new object();
        /// <summary>
        /// A single wake lock is shared by all intents; each Acquire adds one hold that a later
        /// Release removes.
        /// </summary>
        private static PowerManager.WakeLock _wakeLock;

        public static void RunIntentInService(Context context, Intent intent)
        {
            lock (m_lock)
            {
                if (_wakeLock == null)
                {
                    PowerManager powerManager = PowerManager.FromContext(context);
                    _wakeLock = powerManager.NewWakeLock(WakeLockFlags.Partial, WakeLockTag);
                }
            }

            // The lock is acquired before the service is started, so the device cannot sleep
            // between this call and the worker thread running OnHandleIntent.
            _wakeLock.Acquire();

            // Retargets the received intent at this service while keeping its action and extras,
            // which OnHandleIntent reads.
            intent.SetClass(context, typeof(PushNotificationIntentService));
            context.StartService(intent);
        }

        /// <summary>
        /// Runs on the IntentService worker thread and blocks until the registration post
        /// finishes, so the service is not stopped early; the finally then releases the wake lock.
        /// </summary>
        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                Context context = this.ApplicationContext;
                string action = intent.Action;

                // An intent with no action throws here; the exception is caught and logged below,
                // and the wake lock is still released.
                if (action.Equals("com.google.android.c2dm.intent.REGISTRATION"))
                {
                    HandleRegistration(context, intent).GetAwaiter().GetResult();
                }
                else if (action.Equals("com.google.android.c2dm.intent.RECEIVE"))
                {
                    HandleMessage(context, intent);
                }
            }
            catch (Exception ex)
            {
                // Any exception from either handler is logged and swallowed so it does not escape
                // the service's worker thread.
                Debug.WriteLine(ex);
            }
            finally
            {
                lock (m_lock)
                {
                    if (_wakeLock != null)
                        _wakeLock.Release();
                }
            }
        }

        private async Task HandleRegistration(Context context, Intent intent)
        {
            // An intent carrying neither a registration_id nor an error extra is ignored.
            if (intent.HasExtra("registration_id"))
            {
                // The client is disposed only after the awaited post has completed, because the
                // using block encloses the await.
                using (var client = Mvx.Resolve<IHttpApiClient>())
                {
                    // Serializes to a one-field JSON object, for example
                    // {"registration_id":"<id>"}.
                    var data = new Dictionary<string, string>
                    {
                        {"registration_id", intent.GetStringExtra("registration_id")}
                    };

                    string content = JsonConvert.SerializeObject(data);

                    await client.PostJsonAsync("push/gcm/", content, true);
                }
            }
            else if (intent.HasExtra("error"))
            {
                // An error extra becomes an exception; the finally still releases the wake lock,
                // and OnHandleIntent catches and logs it.
                throw new Exception("C2DM registration failed with error: " + intent.GetStringExtra("error"));
            }
        }

        private void HandleMessage(Context context, Intent intent)
        {
        }
    }


}
