// Stands in for Android.Widget.CheckedTextView (Mono.Android), named in the layouts: a text view that keeps its
// checked state.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public class CheckedTextView : TextView, ICheckable
    {
        public CheckedTextView(Context context) : base(context)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool Checked { get; set; }

        public void Toggle() => Checked = !Checked;
    }
}
