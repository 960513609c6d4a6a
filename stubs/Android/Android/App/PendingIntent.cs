// Stands in for Android.App.PendingIntent (Mono.Android): two pending intents are equal when they are of one kind and
// request code and their intents match by action, data, type and target class (extras aside), as Android compares them.
using Android.Content;

namespace Android.App
{
    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(string kind, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            Kind = kind;
            RequestCode = requestCode;
            Intent = intent;
            Flags = flags;
        }

        public string Kind { get; }

        public int RequestCode { get; }

        public Intent Intent { get; }

        public PendingIntentFlags Flags { get; }

        public bool IsCancelled { get; private set; }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent("broadcast", requestCode, intent, flags);

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent("activity", requestCode, intent, flags);

        public void Cancel() => IsCancelled = true;

        public override bool Equals(object obj) =>
            obj is PendingIntent other && other.Kind == Kind && other.RequestCode == RequestCode && other.Intent.Action == Intent.Action
            && other.Intent.Data?.ToString() == Intent.Data?.ToString() && other.Intent.Type == Intent.Type
            && other.Intent.Component?.ClassName == Intent.Component?.ClassName;

        public override int GetHashCode() => (Kind, RequestCode, Intent.Action, Intent.Component?.ClassName).GetHashCode();
    }
}
