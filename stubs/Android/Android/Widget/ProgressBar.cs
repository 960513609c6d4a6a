// Stands in for Android.Widget.ProgressBar (Mono.Android).
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual bool Indeterminate { get; set; }

        public virtual Drawable IndeterminateDrawable { get; set; }

        /// <summary>
        /// Kept as set here, unlike Android, which clamps it to the bar's range and ignores it
        /// while Indeterminate.
        /// </summary>
        public virtual int Progress { get; set; }

        public virtual int Max { get; set; } = 100;
    }
}
