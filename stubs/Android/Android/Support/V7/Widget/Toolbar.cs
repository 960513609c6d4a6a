// Stands in for Android.Support.V7.Widget.Toolbar (Xamarin.Android.Support.v7.AppCompat), the support-library name of
// AndroidX's Toolbar, which it derives from.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Support.V7.Widget
{
    public class Toolbar : AndroidX.AppCompat.Widget.Toolbar
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
