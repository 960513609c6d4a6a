/*
 * Schedules reminders as Android alarms that broadcast to ReminderBroadcastReceiver, picking the
 * alarm API by Android version. Each reminder's unique name is recorded in a private
 * shared-preferences string set. Because each intent carries that name as its action,
 * ClearReminders can later rebuild matching pending intents from the recorded names and cancel
 * them.
 */
using Android.App;
using Android.Content;
using Android.OS;

using Microsoft.Extensions.Logging;

using FenleDor.Reminders;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenleDor.Droid.Platform
{
    public class DroidReminderScheduler : IReminderScheduler
    {
        private readonly ILogger<DroidReminderScheduler> _logger;

        private readonly Context _context;
        private readonly AlarmManager _alarmManager;

        /// <summary>
        /// The preferences file and the key inside it share the same name.
        /// </summary>
        private ISharedPreferences Preferences => _context.GetSharedPreferences("CALVEZA_REMINDERS", FileCreationMode.Private);

        public DroidReminderScheduler(ILogger<DroidReminderScheduler> logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));

            _context = Application.Context;
            _alarmManager = (AlarmManager)_context.GetSystemService(Context.AlarmService);
        }

        public bool ScheduleReminder(Reminder reminder)
        {
            // All pending intents here use request code 0, so the unique name set as the intent
            // action is what tells one reminder's intent from another's. The serialized reminder
            // travels as an extra.
            var intent = this.GetIntentForReminderWithId(reminder.GetUniqueName());
            intent.PutExtra("REMINDER", JsonConvert.SerializeObject(reminder));

            var millisecondTime = reminder.Time.GetTimeInMillis();

            // From Android 12 (API S), exact alarms need permission and pending intents must
            // declare their mutability.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.S)
            {
                if (_alarmManager.CanScheduleExactAlarms())
                {
                    var pendingIntent = PendingIntent.GetBroadcast(this._context, 0, intent, PendingIntentFlags.Immutable);
                    _alarmManager.SetExactAndAllowWhileIdle(AlarmType.RtcWakeup, millisecondTime, pendingIntent);
                }
            }
            else
            {
                var pendingIntent = PendingIntent.GetBroadcast(this._context, 0, intent, PendingIntentFlags.OneShot);

                // SetExactAndAllowWhileIdle fires even in Doze on API 23 and later. API 19 to 22
                // use SetExact; older versions use Set, which was already exact there.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    _alarmManager.SetExactAndAllowWhileIdle(AlarmType.RtcWakeup, millisecondTime, pendingIntent);
                }
                else if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
                {
                    _alarmManager.SetExact(AlarmType.RtcWakeup, millisecondTime, pendingIntent);
                }
                else
                {
                    _alarmManager.Set(AlarmType.RtcWakeup, millisecondTime, pendingIntent);
                }
            }

            // ToList copies the stored set, because the preferences API expects that set not to be
            // modified in place. The name is added and the whole set is written back.
            var reminders = Preferences.GetStringSet("CALVEZA_REMINDERS", new List<string>()).ToList();

            reminders.Add(reminder.GetUniqueName());

            var editor = this.Preferences.Edit();
            editor.PutStringSet("CALVEZA_REMINDERS", reminders);

            // Returns whether the preferences write succeeded, not whether an alarm was set.
            return editor.Commit();
        }

        public void ClearReminders()
        {
            var reminders = Preferences.GetStringSet("CALVEZA_REMINDERS", new List<string>()).ToList();
            var editor = this.Preferences.Edit();

            var failedReminders = new List<string>();

            foreach (string reminderId in reminders)
            {
                try
                {
                    PendingIntent pendingIntent;
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.S)
                    {
                        // Rebuilding an intent with the same component and action gives a pending
                        // intent that matches the scheduled one, because extras are ignored when
                        // matching.
                        pendingIntent = PendingIntent.GetBroadcast(this._context, 0, this.GetIntentForReminderWithId(reminderId), PendingIntentFlags.Immutable);
                    }
                    else
                    {
                        pendingIntent = PendingIntent.GetBroadcast(this._context, 0, this.GetIntentForReminderWithId(reminderId), PendingIntentFlags.OneShot);
                    }

                    pendingIntent.Cancel();

                    _alarmManager.Cancel(pendingIntent);
                }
                catch
                {
                    _logger.LogWarning($"Failed to remove reminder with id '{reminderId}'");
                    failedReminders.Add(reminderId);
                }
            }

            // Only names whose cancellation threw are kept, so a later call retries them.
            editor.PutStringSet("CALVEZA_REMINDERS", failedReminders);
            editor.Commit();
        }

        private Intent GetIntentForReminderWithId(string reminderId)
        {
            var intent = new Intent(_context, typeof(Services.ReminderBroadcastReceiver));
            intent.SetAction(reminderId);

            return intent;
        }
    }
}
