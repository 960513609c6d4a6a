/*
 * Sets up and tears down GCM push delivery for the app. Opening the channel first checks for
 * Google Play services. It then gets a registration token, posts the token to the app's HTTP API,
 * and subscribes it to each topic in the Android configuration. Failures are logged rather than
 * thrown. Closing deletes the instance id and also swallows errors.
 */
using Android.Content;
using Android.Gms.Common;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using Android.Util;
using Cirrious.CrossCore.Exceptions;
using FenleDor.Configuration;
using FenleDor.Net;
using FenleDor.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenleDor.Droid.Platform.Push
{
    public class DroidPushNotificationService : PushNotificationServiceBase, IPushNotificationService
    {
        public const string TAG = "PNS";

        private readonly IHttpApiClient _httpApiClient;

        public DroidPushNotificationService(IHttpApiClient httpApiClient)
        {
            _httpApiClient = httpApiClient;
        }

        Context Context => Android.App.Application.Context;

        public async Task EnsureNotificationChannelAsync()
        {
            var googleApiAvailability = GoogleApiAvailability.Instance;
            var status = googleApiAvailability.IsGooglePlayServicesAvailable(this.Context);

            // Without Play services nothing is attempted, and the method returns without error.
            if (status != ConnectionResult.Success)
            {
                Log.Warn(TAG, "Google Play services unavailable");
                return;
            }

            try
            {
                Log.Debug(TAG, "Requesting GCM token");
                var token = await AcquireTokenAsync();

                // No point wasting too much time that could lead to the token expiring.
                Log.Debug(TAG, "Token acquired, registering GCM token with CALVEZA");
                // Registration has its own catch, so a failed POST does not stop the topic
                // subscriptions below.
                try
                {
                    await RegisterTokenAsync(token);
                }
                catch (Exception ex)
                {
                    Log.Info(TAG, "Failed to register token with CALVEZA: " + ex.ToLongString());
                }

                // Subscriptions use the token that was just acquired.
                var gcmPubSub = GcmPubSub.GetInstance(this.Context);

                foreach (var topic in CalvezaConfig<DroidConfig>.Current.GcmTopics)
                {
                    // Each topic name gets the "/topics/" prefix, so a topic "news" becomes
                    // "/topics/news".
                    gcmPubSub.Subscribe(token, "/topics/" + topic, null);
                }

                Log.Debug(TAG, "Token acquired, registered and subscribed");
            }
            catch (Exception ex)
            {
                // This catches failures from getting the token and from subscribing, and the
                // method still completes normally.
                Log.Info(TAG, "Failed to aquire GCM token: " + ex.ToLongString());
            }
        }

        public Task CloseNotificationChannelAsync()
        {
            try
            {
                InstanceID.GetInstance(this.Context).DeleteInstanceID();
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, "Failed to close notification channel: " + ex.ToLongString());
            }

            // The deletion above has already run on the calling thread when this task is returned.
            return TaskEx.NoOp;
        }

        private async Task RegisterTokenAsync(string token, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
        {
            var payload = new Dictionary<string, string>
            {
 				{ "registration_id", token }
 			};
            // This serializes to a one-field JSON object, {"registration_id": token}.
            var payloadJson = JsonConvert.SerializeObject(payload);

            await _httpApiClient.PostJsonAsync("push/gcm", payloadJson, true);
        }

        private Task<string> AcquireTokenAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken))
        {
            var instanceID = InstanceID.GetInstance(this.Context);
            return instanceID.GetTokenAsync("YOUR_GCM_SENDER_ID", GoogleCloudMessaging.InstanceIdScope, null);
        }
    }
}
