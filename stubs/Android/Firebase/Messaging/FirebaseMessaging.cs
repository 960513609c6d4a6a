// Stands in for Firebase.Messaging.FirebaseMessaging (Xamarin.Firebase.Messaging): this device's registration
// token (made on first request, new after the installation is deleted) and the topics it subscribed to.
using System;
using System.Collections.Generic;

namespace Firebase.Messaging
{
    public class FirebaseMessaging : Java.Lang.Object
    {
        string _token;

        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        public List<string> Topics { get; } = new List<string>();

        public Android.Gms.Tasks.Task GetToken() => Android.Gms.Tasks.Task.FromResult(_token ??= "fcm-" + Guid.NewGuid().ToString("N"));

        public Android.Gms.Tasks.Task SubscribeToTopic(string topic)
        {
            if (!Topics.Contains(topic))
                Topics.Add(topic);
            return Android.Gms.Tasks.Task.FromResult(null);
        }

        internal void DeleteToken()
        {
            _token = null;
            Topics.Clear();
        }
    }
}
