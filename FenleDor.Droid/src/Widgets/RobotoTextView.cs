/*
 * A text view that keeps its chosen Roboto weight in a field and applies the matching cached
 * typeface whenever the weight is set.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A textview set in Roboto, Regular unless another weight is chosen.
    /// </summary>
    [Register("fenledor.droid.widgets.RobotoTextView")]
    public class RobotoTextView : TextView
    {
        private RobotoTypeface _robotoTypeface;

        protected RobotoTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public RobotoTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // The field still holds its default here, the first enum member, Regular, so a new
            // view starts in Regular.
            this.SetRobotoTypeface(_robotoTypeface);
        }

        public RobotoTypeface RobotoTypeface
        {
            get => _robotoTypeface;
            set
            {
                _robotoTypeface = value;
                this.SetRobotoTypeface(value);
            }
        }
    }
}
