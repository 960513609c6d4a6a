// Stands in for Java.Util.Calendar (Mono.Android): the bindings only pass it through.
using System;
using Android.Runtime;

namespace Java.Util
{
    public abstract class Calendar : Java.Lang.Object
    {
        protected Calendar()
        {
        }

        protected Calendar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
