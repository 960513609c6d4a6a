using System;
using Android.Runtime;

namespace FenleDor.Droid.Common
{
    /// <summary>
    /// Guards for managed peers whose Java object is already gone (the handle was released).
    /// </summary>
    public static class MonoDroidHelper
    {
        public static bool IsInMonoLimbo(this IJavaObject obj)
        {
            return obj == null || obj.Handle == IntPtr.Zero;
        }

        /// <summary>
        /// The object itself, or null when its Java peer is gone.
        /// </summary>
        public static T SafeGet<T>(this T obj)
            where T : class, IJavaObject
        {
            return obj.IsInMonoLimbo() ? null : obj;
        }

        /// <summary>
        /// Reads a value from the object, or gives the default when its Java peer is gone.
        /// </summary>
        public static TResult SafeGet<T, TResult>(this T obj, Func<T, TResult> getter)
            where T : class, IJavaObject
        {
            return obj.IsInMonoLimbo() ? default(TResult) : getter(obj);
        }
    }
}
