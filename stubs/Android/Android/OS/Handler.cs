// Stands in for Android.OS.Handler (Mono.Android): posts work to a Looper (the calling thread's, else the main one); with
// no looper prepared the work runs at once.
using System;
using Java.Lang;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        readonly Looper _looper;

        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool Post(IRunnable r) => PostDelayed(r.Run, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            if (_looper == null)
                action();
            else
                _looper.Post(action, delayMillis);
            return true;
        }

        public bool PostDelayed(IRunnable r, long delayMillis) => PostDelayed(r.Run, delayMillis);
    }
}
