/*
 * Registers the device for Firebase Cloud Messaging and reports its token to the server.
 * EnsureNotificationChannelAsync fetches the token, posts it through RegisterTokenAsync and
 * subscribes to the configured topics. CloseNotificationChannelAsync deletes the Firebase
 * installation. Both first check that Google Play Services is available and do nothing otherwise,
 * and failures inside them are logged as warnings rather than rethrown.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Gms.Common;
using Firebase.Installations;
using Firebase.Messaging;
using Microsoft.Extensions.Logging;
using FenleDor.Net;
using FenleDor.Services;
using Newtonsoft.Json;

using Android.Gms.Extensions;

namespace FenleDor.Droid.Platform
{
    public class DroidPushNotificationService : PushNotificationServiceBase, IPushNotificationService
    {
        const string Tag = "PNS";

        readonly IHttpApiClient _httpApiClient;
        readonly ILogger _logger;

        public DroidPushNotificationService(IHttpApiClient httpApiClient, ILogger<PushNotificationServiceBase> logger) : base(logger)
        {
            _httpApiClient = httpApiClient ?? throw new ArgumentNullException(nameof(httpApiClient));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task EnsureNotificationChannelAsync()
        {
            if (!IsGooglePlayServicesApiAvailable())
                return;

            try
            {
                _logger.LogInformation("Requesting Firebase token");
                var token = await FirebaseMessaging.Instance.GetToken();

                // If registration throws, the topic subscriptions are skipped and only a warning
                // is logged.
                await RegisterTokenAsync(token.ToString());
                foreach (var topic in DroidConfig.Current.FirebaseTopics)
                    await FirebaseMessaging.Instance.SubscribeToTopic(topic);
            }
            catch (Exception e)
            {
                _logger.LogWarning("Failed to register Firebase token", e);
            }
        }

        public async Task RegisterTokenAsync(string token)
        {
            // Posts the token as JSON such as {"registration_id":"abc"} to push/fcm; exceptions
            // from the post reach the caller.
            var body = new { registration_id = token };
            var bodyJson = JsonConvert.SerializeObject(body);

            await _httpApiClient.PostJsonAsync("push/fcm", bodyJson, true);

            _logger.LogInformation("Firebase token registered");
        }

        public Task CloseNotificationChannelAsync()
        {
            try
            {
                if (IsGooglePlayServicesApiAvailable())
                {
                    // The delete call is not awaited, so the method returns a completed task right
                    // away.
                    FirebaseInstallations.GetInstance(Firebase.FirebaseApp.Instance).Delete();
                }
            }
            catch (Exception e)
            {
                _logger.LogWarning("Failed to delete Firebase instance id", e);
            }

            return Task.CompletedTask;
        }

        bool IsGooglePlayServicesApiAvailable()
        {
            // Any result other than Success counts as unavailable and logs a warning.
            if (GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Application.Context) == ConnectionResult.Success)
                return true;
            
            _logger.LogWarning("Google Play Services not available - push notifications unavailable");
            return false;
        }
    }
}
