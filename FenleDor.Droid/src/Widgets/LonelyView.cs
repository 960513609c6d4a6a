using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// The centred message shown in place of an empty list.
    /// </summary>
    [Register("fenledor.droid.widgets.LonelyView")]
    public class LonelyView : TextView
    {
        protected LonelyView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public LonelyView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Gravity = GravityFlags.Center;
        }
    }
}
