/*
 * Runs the reminder service each time the scheduled alarm fires. OnReceive takes a partial wake
 * lock and calls GoAsync so the work can go on in a background task after OnReceive returns. The
 * continuation finishes the broadcast and releases the lock whether that work succeeded or failed.
 * The work stops early while an upgrade is pending, and any exception is logged and sent to the
 * bug reporter.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Microsoft.Extensions.Logging;
using Mindscape.Raygun4Net;
using MvvmCross;
using MvvmCross.Exceptions;
using FenleDor.Data;
using FenleDor.Droid.Platform;
using FenleDor.Reminders;
using Task = System.Threading.Tasks.Task;

namespace FenleDor.Droid.Services
{
    [BroadcastReceiver]
    public class ScheduledTaskReceiver : BroadcastReceiver
    {
        private PowerManager.WakeLock _wakeLock;

        const string Tag = nameof(ScheduledTaskReceiver);

        public ScheduledTaskReceiver()
        {
        }

        /// <summary>
        /// Constructor the Xamarin.Android runtime uses when wrapping an existing Java object.
        /// </summary>
        protected ScheduledTaskReceiver(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public override void OnReceive(Context context, Intent intent)
        {
            var powerManager = (PowerManager)context.GetSystemService(Context.PowerService);
            _wakeLock = powerManager.NewWakeLock(WakeLockFlags.Partial, "CALVEZA_SCHEDULED_TASK");
            _wakeLock.Acquire();

            PendingResult pendingResult = GoAsync();

            Task.Run(() => OnReceiveAsync(context))
                .ContinueWith(task =>
                {
                    pendingResult.Finish();
                    _wakeLock.Release();
                });
        }

        async Task OnReceiveAsync(Context context)
        {
            try
            {
                if (!DroidBackgroundTaskHelper.EnsureInitialized(context))
                    return;

                try
                {
                    // Attaches the bug reporter with the current user's id if none is attached
                    // yet; failures are ignored so the reminder run still happens.
                    if (RaygunClient.Current == null)
                    {
                        var user = Mvx.IoCProvider.Resolve<IUserStore>().GetCurrentUser();
                        DroidBugReporter.Attach(user?.Id.ToString());
                    }
                } catch { }

                await Mvx.IoCProvider.Resolve<IReminderService>().RunAsync();
            }
            catch (Exception e)
            {
                Android.Util.Log.Error(Tag, $"Caught exception whilst running scheduled task: {e.ToLongString()}");

                new DroidBugReporter().Send(e, true, new List<string> { Tag, "Background" }, null);
            }
        }
    }
}
