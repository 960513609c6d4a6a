using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using FenleDor.Droid.Platform;

namespace FenleDor.Droid
{
    /// <summary>
    /// The app process: creates the notification channels that reminders and push messages post
    /// to, and reports exceptions that nothing caught. MvvmCross is set up by the launcher (or by
    /// the receiver or service that woke the process).
    /// </summary>
    [Application]
    public class CalvezaApplication : Application
    {
        public CalvezaApplication(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();

            CreateNotificationChannels();

            AppDomain.CurrentDomain.UnhandledException += (s, e) => new DroidBugReporter().Send((Exception)e.ExceptionObject, true);
        }

        /// <summary>
        /// Channels exist from API 26; creating one that exists only renames it.
        /// </summary>
        private void CreateNotificationChannels()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O) return;

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);

            foreach (var (idResId, name) in new[]
            {
                (Resource.String.channel_default_id, "General"),
                (Resource.String.channel_reminder_lesson_id, "Class reminders"),
                (Resource.String.channel_reminder_exam_id, "Exam reminders"),
                (Resource.String.channel_reminder_task_id, "Task reminders")
            })
            {
                notificationManager.CreateNotificationChannel(new NotificationChannel(GetString(idResId), name, NotificationImportance.Default));
            }
        }
    }
}
