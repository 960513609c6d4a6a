// Stands in for Firebase.Messaging.RemoteMessage (Xamarin.Firebase.Messaging): a push message as FCM delivers it in
// a bundle; "gcm.n.*" keys make its notification part, other keys not starting with "google."/"gcm." its data.
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Firebase.Messaging
{
    public class RemoteMessage : Java.Lang.Object
    {
        readonly Bundle _bundle;

        public RemoteMessage(Bundle bundle)
        {
            _bundle = bundle;
        }

        public IDictionary<string, string> Data =>
            _bundle.KeySet().Where(k => !k.StartsWith("google.") && !k.StartsWith("gcm.") && k != "from" && k != "collapse_key")
                .ToDictionary(k => k, k => _bundle.GetString(k));

        public string From => _bundle.GetString("from");

        public Notification GetNotification() => _bundle.ContainsKey("gcm.n.title") || _bundle.ContainsKey("gcm.n.body") ? new Notification(_bundle) : null;

        public class Notification : Java.Lang.Object
        {
            readonly Bundle _bundle;

            internal Notification(Bundle bundle)
            {
                _bundle = bundle;
            }

            public string Title => _bundle.GetString("gcm.n.title");

            public string Body => _bundle.GetString("gcm.n.body");

            public string ChannelId => _bundle.GetString("gcm.n.android_channel_id");
        }
    }
}
