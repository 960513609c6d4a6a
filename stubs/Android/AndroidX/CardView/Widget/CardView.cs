// Stands in for AndroidX.CardView.Widget.CardView (Xamarin.AndroidX.CardView).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.CardView.Widget
{
    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Only stored here; the real card also redraws its shadow.
        /// </summary>
        public float CardElevation { get; set; }
    }
}
