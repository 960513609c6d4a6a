// Stands in for Android.OS.PowerManager (Mono.Android): WakeLocks lists the wake locks handed out.
using System.Collections.Generic;

namespace Android.OS
{
    public class PowerManager : Java.Lang.Object
    {
        public List<WakeLock> WakeLocks { get; } = new List<WakeLock>();

        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag)
        {
            var wakeLock = new WakeLock(tag);
            WakeLocks.Add(wakeLock);
            return wakeLock;
        }

        public class WakeLock : Java.Lang.Object
        {
            internal WakeLock(string tag)
            {
                Tag = tag;
            }

            public string Tag { get; }

            public bool IsHeld { get; private set; }

            public void Acquire() => IsHeld = true;

            /// <summary>
            /// Timeout ignored: held until Release, unlike Android, which releases the lock once it
            /// expires.
            /// </summary>
            public void Acquire(long timeout) => IsHeld = true;

            public void Release() => IsHeld = false;
        }
    }
}
