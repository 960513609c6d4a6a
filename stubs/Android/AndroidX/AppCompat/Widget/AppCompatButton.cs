// Stands in for AndroidX.AppCompat.Widget.AppCompatButton (Xamarin.AndroidX.AppCompat).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context) : base(context)
        {
        }

        public AppCompatButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AppCompatButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Only stored here; the real button tints its background with it.
        /// </summary>
        public Android.Content.Res.ColorStateList SupportBackgroundTintList { get; set; }
    }
}
