using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using AndroidX.Core.App;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.Droid.Views;
using FenleDor.Reminders;
using FenleDor.Scheduling;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.View;
using FenleDor.Utility;
using Newtonsoft.Json;
using TaskStackBuilder = AndroidX.Core.App.TaskStackBuilder;

namespace FenleDor.Droid.Services
{
    /// <summary>
    /// Simple broadcast receiver for handling reminders
    /// from the AlarmService.
    /// </summary>
    /// <remarks>
    /// This is very simple - all it does is display a simple
    /// notification.
    /// </remarks>
    [BroadcastReceiver]
    public class ReminderBroadcastReceiver : BroadcastReceiver
    {
        /// <summary>
        /// This handles receiving reminders from AlarmService
        /// and handling them.
        /// </summary>
        /// <remarks>
        /// The reminder is stored in the <paramref name="intent"/> as
        /// a string and simply needs to be deserialized.
        /// </remarks>
        public override void OnReceive(Context context, Intent intent)
        {
            string reminderJson = intent.GetStringExtra("REMINDER");

            // An alarm without the serialized reminder has nothing to show, so it is logged and
            // ignored.
            if (String.IsNullOrEmpty(reminderJson))
            {
                Android.Util.Log.Error("ReminderBroadcastReceiver", "Intent received without REMINDER extra, ignoring");
                return;
            }

            // We bypass the alarm service and simply deserialize the reminder from the alarm string.
            // It provides everything that we need
            Reminder reminder = JsonConvert.DeserializeObject<Reminder>(reminderJson);

            Android.Util.Log.Debug("ReminderBroadcastReceiver", $"Displaying reminder type={reminder.Type}");

            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            Android.Net.Uri soundUri = RingtoneManager.GetDefaultUri(RingtoneType.Notification);

            // Each reminder type gets its own channel so users can tune them separately; unknown
            // types use the default channel.
            var channelId = reminder.Type switch
            {
                ReminderType.Class => context.GetString(Resource.String.channel_reminder_lesson_id),
                ReminderType.Exam => context.GetString(Resource.String.channel_reminder_exam_id),
                ReminderType.Task => context.GetString(Resource.String.channel_reminder_task_id),
                _ => context.GetString(Resource.String.channel_default_id)
            };

            // Notification channels exist only from API 26, so older versions use the channel-less
            // builder.
            var builder = (int)Android.OS.Build.VERSION.SdkInt < 26
                ? new Notification.Builder(context)
                : new Notification.Builder(context, channelId);

            
            builder
                .SetTicker(reminder.Title)
                .SetContentTitle(reminder.Title)
                .SetAutoCancel(true)
                .SetSound(soundUri);

            // Colors only work on primary text elements
            if (Common.OS.HasLollipops)
            {
                // Without a reminder colour the system default accent stays.
                var color = reminder.Color;

                if (color != null)
                {
                    builder.SetColor(UserColors.GetColor(color, true).Argb);
                }
            }

            // Multiline reminders expand into an inbox list; otherwise the plain message is shown.
            if (reminder.IsMultiline && (int)Android.OS.Build.VERSION.SdkInt >= 16)
            {
                var inboxStyle = new Notification.InboxStyle();
                inboxStyle.SetBigContentTitle(reminder.Title);

                var lineCount = reminder.Lines.Count();
                var maxLinesToDisplay = lineCount;
                var showLinesExceeded = false;

                // At most five rows are shown: with 7 lines, 4 are listed and the fifth row reads
                // "+ 3 more".
                if (lineCount > 5)
                {
                    // The remainder counts towards one of the displayed lines
                    maxLinesToDisplay = 4;
                    showLinesExceeded = true;
                }

                for (int i = 0; i < maxLinesToDisplay; i++)
                {
                    inboxStyle.AddLine(reminder.Lines.ElementAt(i));
                }

                if (showLinesExceeded)
                {
                    inboxStyle.AddLine("+ " + (lineCount - maxLinesToDisplay) + " more");
                }

                // Collapsed text shows the first line plus a count, e.g. 3 lines gives "first + 2
                // more"; this assumes Lines is non-empty.
                builder
                    .SetStyle(inboxStyle)
                    .SetContentText(reminder.Lines.First() + (lineCount > 1 ? " + " + (lineCount - 1) + " more" : string.Empty));
            }
            else
            {
                builder.SetContentText(reminder.Message);
            }

            builder.SetSmallIcon(reminder.Type switch
            {
                ReminderType.Class => Resource.Drawable.ic_reminder_lesson,
                ReminderType.Exam => Resource.Drawable.ic_reminder_exam,
                ReminderType.Task => Resource.Drawable.ic_reminder_homework,
                _ => Resource.Drawable.ic_notification
            });

            // Set up navigation
            // http://developer.android.com/guide/topics/ui/notifiers/notifications.html#NotificationResponse
            // http://developer.android.com/guide/components/activities/recents.html#managing-tasks-from-the-recents-screen
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(context).EnsureInitialized();
            // Class and exam reminders with a Guid open their detail screen; task reminders open
            // the task list instead.
            if (reminder.Type != ReminderType.Task && reminder.Guid != null)
            {
                var mvxViewModelRequest = MvxViewModelRequest.GetDefaultRequest(
                    reminder.Type == ReminderType.Class
                        ? typeof(ClassViewModel)
                        : typeof(ExamViewModel)
                );

                mvxViewModelRequest.ParameterValues = new Dictionary<string, string>
                {
                    { "Guid", reminder.Guid.Value.ToString() }
                };

                if (reminder.Type == ReminderType.Class)
                {
                    // Passes the current time as the date so the class screen shows the occurrence
                    // being reminded about.
                    mvxViewModelRequest.ParameterValues.Add("Date", DateTimeEx.Now.ToString("s"));

                    // If the lesson data contains a time guid, provide it along to ClassViewModel. Ensures that ClassViewModel
                    // reflects exactly the time frame that the reminder was set for.
                    if (reminder.Extras != null && reminder.Extras.TryGetValue("TimeGuid", out string timeGuid))
                    {
                        mvxViewModelRequest.ParameterValues.Add("TimeGuid", timeGuid);
                    }
                }

                var mvxRequestTranslator = Mvx.IoCProvider.Resolve<IMvxAndroidViewModelRequestTranslator>();

                // The dashboard goes under the detail screen so Back from the notification leads
                // into the app, not out of it.
                var stackBuilder = TaskStackBuilder.Create(context);

                stackBuilder.AddNextIntent(GetCoreViewIntent<DashboardViewModel>(context));
                stackBuilder.AddNextIntent(mvxRequestTranslator.GetIntentFor(mvxViewModelRequest));

                // CancelCurrent replaces any earlier pending intent for this reminder's id, so the tap
                // carries this reminder's parameters.
                builder.SetContentIntent(stackBuilder.GetPendingIntent(reminder.Id, (int)(PendingIntentFlags.CancelCurrent | PendingIntentFlags.Mutable)));
            }
            else if (reminder.Type == ReminderType.Task)
            {
                builder.SetContentIntent(PendingIntent.GetActivity(context, 0, GetCoreViewIntent<TasksViewModel>(context), PendingIntentFlags.CancelCurrent | PendingIntentFlags.Mutable));
            }
            else
            {
                // Reaching here means a class or exam reminder without a Guid; it still opens the
                // dashboard.
                Mvx.IoCProvider.Resolve<ILogger<ReminderBroadcastReceiver>>().LogError("Unexpected reminder payload received by ReminderBroadcastReceiver");
                builder.SetContentIntent(PendingIntent.GetActivity(context, 0, GetCoreViewIntent<DashboardViewModel>(context), PendingIntentFlags.CancelCurrent | PendingIntentFlags.Mutable));
            }

            var n = builder.Build();

            n.LedARGB = 0x1C8D76;

            // The reminder id is the notification id, so a repeat of the same reminder replaces
            // the earlier notification.
            notificationManager.Notify(reminder.Id, n);
        }

        private Intent GetCoreViewIntent<TViewModel>(Context context)
            where TViewModel : IMvxViewModel
        {
            // For some reason the intent for CoreView has to be manually generated
            // creating an MvxViewModelRequest.GetDefaultRequest(typeof(CoreViewModel)) produces
            // an incompatible intent with backstack navigation from home screen
            var cvMvxRequest = Mvx.IoCProvider.Resolve<IMvxNavigationSerializer>().Serializer.SerializeObject(
                MvxViewModelRequest<TViewModel>.GetDefaultRequest()
            );

            var cvIntent = new Intent(context, typeof(CoreView));
            // SingleTop reuses a CoreView already on top instead of stacking another one.
            cvIntent.AddFlags(ActivityFlags.SingleTop);
            cvIntent.PutExtra(MvxAndroidViewPresenter.ViewModelRequestBundleKey, cvMvxRequest);

            return cvIntent;
        }
    }
}
