// Stands in for Android.App.IntentService (Mono.Android): each intent the host delivers is handled by OnHandleIntent.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public abstract class IntentService : Service
    {
        protected IntentService()
        {
        }

        protected IntentService(string name)
        {
        }

        protected IntentService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected abstract void OnHandleIntent(Intent intent);

        /// <summary>What Android does for each intent started for this service.</summary>
        public void PerformHandleIntent(Intent intent) => OnHandleIntent(intent);
    }
}
