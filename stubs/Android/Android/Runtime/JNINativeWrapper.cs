// Stands in for Android.Runtime.JNINativeWrapper (Mono.Android): wraps a callback handed to Java.
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }
}
