// Stands in for Android.Runtime.JavaDictionary<K, V> (Mono.Android): a java.util.Map seen as a managed dictionary.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public sealed class JavaDictionary<K, V>
    {
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => JNIEnv.Peer(handle) as IDictionary<K, V>;

        public static IntPtr ToLocalJniHandle(IDictionary<K, V> value) => JNIEnv.ToHandle(value);
    }
}
