/*
 * Re-creates the repeating scheduled-task alarm after boot, since AlarmManager alarms do not
 * survive a reboot.
 */
using Android.App;
using Android.Content;

namespace FenleDor.Droid.Services
{
    [BroadcastReceiver(Exported = false), IntentFilter(new [] { Intent.ActionBootCompleted })]
    public class OnBootReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            ScheduledTaskHelper.EnsureScheduledTask(context);
        }
    }
}
