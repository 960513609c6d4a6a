// Stands in for Android.Media.RingtoneManager (Mono.Android): the device's default sounds.
namespace Android.Media
{
    public class RingtoneManager : Java.Lang.Object
    {
        public static Net.Uri GetDefaultUri(RingtoneType type) => Net.Uri.Parse("content://settings/system/" + (type == RingtoneType.Notification ? "notification_sound" : type == RingtoneType.Alarm ? "alarm_alert" : "ringtone"));
    }
}
