/*
 * Frame layout that exposes its horizontal position as a fraction of its own width through the
 * Java-visible methods getXFraction and setXFraction. Animations that target an xFraction property
 * can then slide the view by whole widths on any screen size.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Java.Interop;
using System;

namespace FenleDor.Droid.Fragments
{
    [Register("fenledor.droid.fragments.FragmentRootFrameLayout")]
    public class FragmentRootFrameLayout : FrameLayout
    {
        #region Animations

        protected FragmentRootFrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public FragmentRootFrameLayout(Context context) : base(context) { }
        public FragmentRootFrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FragmentRootFrameLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        [Export("getXFraction")]
        public float GetXFraction()
        {
            // A width of 0, as before layout, yields 0 instead of dividing by zero. With width 400
            // and x 200 the result is 0.5.
            return Width == 0 ? 0 : GetX() / Width;
        }

        [Export("setXFraction")]
        public void SetXFraction(float xFraction)
        {
            var width = Width; 
            // A fraction of -1 with width 400 sets x to -400, one width to the left; an unmeasured
            // view is placed at 0.
            SetX((width > 0) ? (xFraction * width) : 0);
        }

        #endregion
    }
}
