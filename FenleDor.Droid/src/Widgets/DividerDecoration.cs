/*
 * Each divider is one dp thick, converted to pixels, and spans the list's width between its left
 * and right padding.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using FenleDor.Droid.Common;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Draws a thin line under every row but the last.
    /// </summary>
    public class DividerDecoration : RecyclerView.ItemDecoration
    {
        private readonly Paint _paint;

        public DividerDecoration(Context context)
        {
            _paint = new Paint
            {
                Color = ContextCompatEx.GetColor(context, Resource.Color.LightOutlineColor),
                StrokeWidth = DisplayHelper.DpsToPixels(context.Resources.DisplayMetrics, 1)
            };
        }

        public override void OnDraw(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            // Stops one short of ChildCount, so the last attached child view gets no line. With
            // zero or one child, nothing is drawn.
            for (var i = 0; i < parent.ChildCount - 1; i++)
            {
                var child = parent.GetChildAt(i);

                c.DrawLine(parent.PaddingLeft, child.Bottom, parent.Width - parent.PaddingRight, child.Bottom, _paint);
            }
        }
    }
}
