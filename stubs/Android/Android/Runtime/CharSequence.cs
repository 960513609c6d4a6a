// Stands in for Android.Runtime.CharSequence (Mono.Android): string <-> java.lang.CharSequence helpers.
using System;
using System.Linq;
using Java.Lang;

namespace Android.Runtime
{
    public static class CharSequence
    {
        public static IntPtr ToLocalJniHandle(ICharSequence value) => JNIEnv.ToLocalJniHandle(value);

        public static ICharSequence[] ArrayFromStringArray(string[] values) => values?.Select(v => v == null ? null : (ICharSequence)new Java.Lang.String(v)).ToArray();
    }
}
