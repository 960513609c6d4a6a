// Stands in for Android.Widget.ImageButton (Mono.Android).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
