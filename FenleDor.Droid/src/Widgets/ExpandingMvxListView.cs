/*
 * MvxListView that measures itself to the full height of all its rows, so it can sit inside a
 * scrolling parent without scrolling on its own.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Cirrious.MvvmCross.Binding.Droid.Views;

namespace FenleDor.Droid.Widgets
{
    public class ExpandingMvxListView : MvxListView
    {
        public ExpandingMvxListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        { }

        public ExpandingMvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter)
            : base(context, attrs, adapter)
        { }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // 0x00FFFFFF is the largest size that View's measured-size mask can hold, so with
            // AtMost the list measures every row and no height cap applies.
            var expandSpec = MeasureSpec.MakeMeasureSpec(0x00FFFFFF, MeasureSpecMode.AtMost);

            base.OnMeasure(widthMeasureSpec, expandSpec);

            // Writing the measured height back into the layout params makes the parent lay the
            // list out at that height; this requires layout params to be set already.
            this.LayoutParameters.Height = this.MeasuredHeight;
        }
    }
}
