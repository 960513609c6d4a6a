// Stands in for Android.Media.RingtoneType (Mono.Android).
namespace Android.Media
{
    public enum RingtoneType
    {
        Ringtone = 1,
        Notification = 2,
        Alarm = 4
    }
}
