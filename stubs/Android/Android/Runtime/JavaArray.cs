// Stands in for Android.Runtime.JavaArray<T> (Mono.Android): a Java array seen as a managed list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Android.Runtime
{
    public sealed class JavaArray<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => (JNIEnv.Peer(handle) as IEnumerable)?.Cast<T>().ToList();

        public static IntPtr ToLocalJniHandle(IList<T> value) => value == null ? IntPtr.Zero : JNIEnv.NewArray(value.ToArray());
    }
}
