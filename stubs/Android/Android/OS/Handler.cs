// Stands in for Android.OS.Handler (Mono.Android): there is one thread of UI work here, so posted work runs at once.
using System;
using Java.Lang;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        public Handler()
        {
        }

        public bool Post(Action action)
        {
            action();
            return true;
        }

        public bool Post(IRunnable r)
        {
            r.Run();
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis) => Post(action);

        public bool PostDelayed(IRunnable r, long delayMillis) => Post(r);
    }
}
