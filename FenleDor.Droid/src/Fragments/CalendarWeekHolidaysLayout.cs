/*
 * Lays its children side by side in a row of equal day columns, placed after a left gutter as wide
 * as CalendarWeekLayout's hour column, and draws eight day separators and a bottom outline over
 * them. OnMeasure clears the cached day width and recomputes it from the new measured width before
 * measuring the children. OnLayout and DispatchDraw then reuse that cached width, so a measure
 * pass must come before layout and drawing.
 */
namespace FenleDor.Droid.Fragments
{
    using System;
    using Android.Content;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Common;
    using MvvmCross.Platforms.Android.Binding.Views;
    using FenleDor.UI.ViewModels.Calendar;

    [Register("fenledor.droid.fragments.CalendarWeekHolidaysLayout")]
    public class CalendarWeekHolidaysLayout : ViewGroup
    {
        /// <summary>
        /// The separator stroke is one raw pixel and is not scaled by density, unlike the outline.
        /// </summary>
        const int DaySeparatorWidth = 1;

        private readonly Paint _outlinePaint;
        private int? _outlineWidth;

        private readonly Paint _daySeparatorPaint;

        private int? _hourColumnWidth;
        private int? _dayWidth;

        /// <summary>
        /// The outline width is the density rounded to whole pixels, e.g. a density of 2.75 gives 3
        /// px.
        /// </summary>
        private int OutlineWidth => this._outlineWidth ??= (int)Math.Round(this.Resources.DisplayMetrics.Density);
        private int HourColumnWidth => this._hourColumnWidth ??= DisplayHelper.DpsToPixels(this.Resources.DisplayMetrics, CalendarWeekLayout.HourColumnWidth);
        /// <summary>
        /// Rounded share of the width left after the hour column, e.g. 1080 px wide with a 60 px
        /// gutter gives 1020 / 7 = 145.7, rounded to 146. Before the first measure MeasuredWidth is
        /// 0, which is why OnMeasure resets this cache.
        /// </summary>
        private int DayWidth => this._dayWidth ??= (int)Math.Round((this.MeasuredWidth - HourColumnWidth) / 7f);

        protected CalendarWeekHolidaysLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public CalendarWeekHolidaysLayout(Context context) : this(context, null) { }

        public CalendarWeekHolidaysLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public CalendarWeekHolidaysLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            var color = ContextCompatEx.GetColor(context, Resource.Color.LightOutlineColor);

            this._outlinePaint = new Paint { StrokeWidth = OutlineWidth, Color = color };
            this._daySeparatorPaint = new Paint { StrokeWidth = DaySeparatorWidth, Color = color };
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int widthSize = MeasureSpec.GetSize(widthMeasureSpec);
            int heightSize = MeasureSpec.GetSize(heightMeasureSpec);

            // ResolveSize is called with the spec's own size, and GetSize strips the state bits,
            // so the row takes exactly the width and height the parent offered.
            this.SetMeasuredDimension(
                MeasureSpec.GetSize(ResolveSize(widthSize, widthMeasureSpec)),
                MeasureSpec.GetSize(ResolveSize(heightSize, heightMeasureSpec))
            );

            // This must follow SetMeasuredDimension so that DayWidth reads the new MeasuredWidth
            // rather than a value cached from an earlier pass.
            this._dayWidth = null;
            int dayWidth = this.DayWidth;

            int dayWidthSpec = MeasureSpec.MakeMeasureSpec(dayWidth, MeasureSpecMode.Exactly);
            // Children are one density-scaled pixel shorter than the row, which keeps them above
            // the bottom outline.
            int heightSpec = MeasureSpec.MakeMeasureSpec(heightSize - (int)this.Resources.DisplayMetrics.Density, MeasureSpecMode.Exactly);

            for (int i = 0; i < this.ChildCount; i++)
            {
                var child = this.GetChildAt(i);

                child.Measure(dayWidthSpec, heightSpec);
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int left = this.HourColumnWidth;

            for (int i = 0; i < this.ChildCount; i++)
            {
                var child = this.GetChildAt(i);

                // Each child starts at the top edge, right after the previous one, so its column
                // position comes only from its order.
                child.Layout(left, 0, left + child.MeasuredWidth, child.MeasuredHeight);

                left += child.MeasuredWidth;
            }
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // The children are drawn first so the separators and outline appear on top of them.
            base.DispatchDraw(canvas);

            // As border is drawn half inside and half outside, just compensate, actual border size doesn't matter
            int outlineWidth = this.OutlineWidth;

            int hourColumnWidth = this.HourColumnWidth;
            int dayWidth = this.DayWidth;

            // Eight lines bound seven columns: x = 0 sits at the gutter edge and x = 7 at the
            // right edge of the last column.
            for (int x = 0; x <= 7; x++)
            {
                int left = hourColumnWidth + x * dayWidth;
                canvas.DrawLine(left, 0, left, canvas.Height, this._daySeparatorPaint);
            }

            // The line is raised by its own width so it does not fall partly below the canvas.
            canvas.DrawLine(0, canvas.Height - outlineWidth, canvas.Width, canvas.Height - outlineWidth, this._outlinePaint);
        }
    }
}
