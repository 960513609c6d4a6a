/*
 * Sets a repeating wake-up alarm that broadcasts to ScheduledTaskReceiver, first 30 seconds from
 * now, then every configured interval.
 */
using System;
using Android.App;
using Android.Content;
using FenleDor.Droid.Platform;

namespace FenleDor.Droid.Services
{
    public static class ScheduledTaskHelper
    {
        public static void EnsureScheduledTask(Context context)
        {
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);

            var scheduledTaskIntent = new Intent(context, typeof(ScheduledTaskReceiver));
            PendingIntent pendingScheduledIntent;
            // From API 31 a pending intent must state its mutability, so Immutable is used there.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 31)
                pendingScheduledIntent = PendingIntent.GetBroadcast(context, 0, scheduledTaskIntent, PendingIntentFlags.Immutable);
            else
                pendingScheduledIntent = PendingIntent.GetBroadcast(context, 0, scheduledTaskIntent, PendingIntentFlags.UpdateCurrent);

            var triggerMillis = DroidExtensions.GetTimeInMillis(DateTime.UtcNow.AddSeconds(30));
            var intervalMillis = (long)DroidConfig.ScheduledTaskInterval.TotalMilliseconds;

            // Request code 0 with the same intent gives the same pending intent, so another call
            // replaces the alarm.
            alarmManager.SetRepeating(AlarmType.RtcWakeup, triggerMillis, intervalMillis, pendingScheduledIntent);
        }
    }
}
