// Stands in for Android.Content.BroadcastReceiver (Mono.Android). The host delivers a broadcast by calling
// OnReceive; GoAsync hands out a PendingResult whose Finish marks the broadcast done.
using System;
using Android.Runtime;

namespace Android.Content
{
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        protected BroadcastReceiver()
        {
        }

        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract void OnReceive(Context context, Intent intent);

        public PendingResult GoAsync() => new PendingResult();

        public sealed class PendingResult : Java.Lang.Object
        {
            public bool IsFinished { get; private set; }

            public void Finish() => IsFinished = true;
        }
    }
}
