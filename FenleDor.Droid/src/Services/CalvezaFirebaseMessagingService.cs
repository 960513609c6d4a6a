/*
 * Receives Firebase messages and token refreshes in the background. A message with a data payload
 * is handed to the push notification service once the app is initialized. A message without data
 * is shown directly as a system notification built from its notification part. A refreshed token
 * is registered on a background task, only when the needed services resolve and the user is
 * authorized.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Firebase.Messaging;
using Microsoft.Extensions.Logging;
using MvvmCross;
using FenleDor.Authorization;
using FenleDor.Data;
using FenleDor.Droid.Platform;
using FenleDor.Net;
using FenleDor.Reminders;
using FenleDor.Services;
using Newtonsoft.Json;
using Serilog;
using ILogger = Microsoft.Extensions.Logging.ILogger;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Droid.Services
{
    [Service(Exported = false), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class CalvezaFirebaseMessagingService : FirebaseMessagingService
    {
        public override void OnMessageReceived(RemoteMessage remoteMessage)
        {
            if (remoteMessage.Data != null && remoteMessage.Data.Count > 0)
            {
                // Data messages are dropped while an upgrade is pending, because EnsureInitialized
                // then returns false.
                if (!DroidBackgroundTaskHelper.EnsureInitialized(this))
                    return;
                
                Mvx.IoCProvider.Resolve<IPushNotificationService>().HandleRawNotification(remoteMessage.Data);
                return;
            }

            // For backwards compatibility
            RemoteMessage.Notification notification = remoteMessage.GetNotification();
            Android.Net.Uri defaultSoundUri = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

            // Falls back to the default channel when the message names none.
            string channelId = notification.ChannelId ?? GetString(Resource.String.channel_default_id);

            var notificationBuilder = new Notification.Builder(this, channelId)
                .SetSmallIcon(Resource.Drawable.ic_notification)
                .SetColor(GetColor(Resource.Color.calvezaLightAccent))
                .SetContentTitle(notification.Title)
                .SetContentText(notification.Body)
                .SetAutoCancel(true)
                .SetSound(defaultSoundUri)
                .Build();

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            // The current time in milliseconds, cast to int, is the notification id, so successive
            // messages normally show separately instead of replacing each other.
            notificationManager.Notify((int)Java.Lang.JavaSystem.CurrentTimeMillis(), notificationBuilder);
        }

        public override void OnNewToken(string token)
        {
            // The task is not awaited, so failures surface only through its own logging.
            Task.Run(async () => await RegisterTokenAsync(token));
        }

        private async Task RegisterTokenAsync(string token, CancellationToken ct = default)
        {
            // If any of these services is not yet registered in the container, the token is
            // skipped without logging.
            if (!Mvx.IoCProvider.TryResolve<ILogger<CalvezaFirebaseMessagingService>>(out var logger)
                || !Mvx.IoCProvider.TryResolve<IPushNotificationService>(out var pns)
                || !Mvx.IoCProvider.TryResolve<IAuthorizationService>(out var authService))
                return;

            try
            {
                if (!authService.IsAuthorized)
                    return;

                logger.LogInformation("Firebase registering new token");
                await pns.RegisterTokenAsync(token);
            }
            catch (Exception e)
            {
                logger.LogWarning("Failed to register new Firebase token", e);
            }
        }
    }
}
