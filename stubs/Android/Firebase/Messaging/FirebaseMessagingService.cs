// Stands in for Firebase.Messaging.FirebaseMessagingService (Xamarin.Firebase.Messaging): the host delivers a push
// message or a new token by calling OnMessageReceived or OnNewToken.
using System;
using Android.App;
using Android.Runtime;

namespace Firebase.Messaging
{
    public class FirebaseMessagingService : Service
    {
        public FirebaseMessagingService()
        {
        }

        protected FirebaseMessagingService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        public virtual void OnNewToken(string token)
        {
        }
    }
}
