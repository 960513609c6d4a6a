using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A button set in Roboto, Regular until another weight is set with SetRobotoTypeface.
    /// </summary>
    [Register("fenledor.droid.widgets.RobotoButton")]
    public class RobotoButton : Button
    {
        protected RobotoButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RobotoButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            this.SetRobotoTypeface(RobotoTypeface.Regular);
        }
    }
}
