// Stands in for AndroidX.Activity.ComponentActivity (Xamarin.AndroidX.Activity).
using System;
using Android.Runtime;

namespace AndroidX.Activity
{
    public class ComponentActivity : Android.App.Activity
    {
        public ComponentActivity()
        {
        }

        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
