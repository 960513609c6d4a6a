// Stands in for Java.Lang.Object (Mono.Android): the managed peer of a Java object, known to JNIEnv by its handle.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        IntPtr _handle;

        public Object()
        {
            _handle = JNIEnv.NewHandle(JNIEnv.GetJniName(GetType()), this);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle => _handle;

        protected virtual IntPtr ThresholdClass => JNIEnv.FindClass("java/lang/Object");

        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            _handle = value;
            if (value != IntPtr.Zero)
                JNIEnv.Attach(value, this);
        }

        protected virtual Object Clone() => (Object)MemberwiseClone();

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => JNIEnv.Peer(handle) as T;

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T>(handle, transfer);

        public void Dispose()
        {
            Dispose(true);
            JNIEnv.Release(_handle);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Only string and int convert here; the binding's Object also converts bool and the other
        /// numeric types implicitly.
        /// </summary>
        public static implicit operator Object(string value) => value == null ? null : new String(value);

        public static implicit operator Object(int value) => new Integer(value);
    }
}
