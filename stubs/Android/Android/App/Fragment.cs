// Stands in for Android.App.Fragment (Mono.Android), the framework fragment the 007 binding builds on.
using System;
using Android.Runtime;

namespace Android.App
{
    public class Fragment : Java.Lang.Object
    {
        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
