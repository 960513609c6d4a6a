// Stands in for AndroidX.AppCompat.Widget.AppCompatEditText (Xamarin.AndroidX.AppCompat).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context)
        {
        }

        public AppCompatEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AppCompatEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
