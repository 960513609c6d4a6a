// Stands in for Android.App.Fragment (Mono.Android), the framework fragment (the date/time picker binding builds on it).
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

        public Activity Activity { get; internal set; }

        public string Tag { get; internal set; }

        public bool RetainInstance { get; set; }
    }
}
