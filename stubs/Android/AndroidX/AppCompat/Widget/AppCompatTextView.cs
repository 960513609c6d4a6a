// Stands in for AndroidX.AppCompat.Widget.AppCompatTextView (Xamarin.AndroidX.AppCompat).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AppCompatTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
