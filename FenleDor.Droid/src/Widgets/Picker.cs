using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A button that shows its current value and offers the choices when tapped.
    /// </summary>
    public abstract class Picker : Button
    {
        protected Picker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected Picker(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Click += (s, e) => OnClick();
        }

        /// <summary>
        /// Offers the choices.
        /// </summary>
        protected abstract void OnClick();
    }
}
