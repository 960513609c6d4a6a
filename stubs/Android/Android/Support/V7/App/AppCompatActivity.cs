// Stands in for Android.Support.V7.App.AppCompatActivity (Xamarin.Android.Support.v7.AppCompat), the support-library
// name of AndroidX's AppCompatActivity, which it derives from.
using System;
using Android.Runtime;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
