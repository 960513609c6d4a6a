using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Lays the colour circles of the colour picker out in rows, starting a new row when the next
    /// circle would not fit.
    /// </summary>
    [Register("fenledor.droid.widgets.ColorsLayout")]
    public class ColorsLayout : ViewGroup
    {
        protected ColorsLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ColorsLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            var width = MeasureSpec.GetSize(widthMeasureSpec);

            for (var i = 0; i < ChildCount; i++)
            {
                MeasureChild(GetChildAt(i), widthMeasureSpec, heightMeasureSpec);
            }

            SetMeasuredDimension(width, Flow(width, false));
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            Flow(r - l, true);
        }

        /// <summary>
        /// Walks the children row by row, placing them when asked; gives the height used.
        /// </summary>
        private int Flow(int width, bool place)
        {
            int x = PaddingLeft, y = PaddingTop, rowHeight = 0;

            for (var i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);

                if (x > PaddingLeft && x + child.MeasuredWidth > width - PaddingRight)
                {
                    x = PaddingLeft;
                    y += rowHeight;
                    rowHeight = 0;
                }

                if (place)
                {
                    child.Layout(x, y, x + child.MeasuredWidth, y + child.MeasuredHeight);
                }

                x += child.MeasuredWidth;
                rowHeight = Math.Max(rowHeight, child.MeasuredHeight);
            }

            return y + rowHeight + PaddingBottom;
        }
    }
}
