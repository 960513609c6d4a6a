/*
 * Draws a week grid under calendar entry views. DispatchDraw paints eight day boundaries, 24 hour
 * rows with half-hour minor lines, hour labels in the left column and a faint tint over today's
 * column, then lets the children draw on top. CalendarEntryAdapter supplies the children: it sizes
 * and places each AgendaEntry view with frame layout margins derived from the same hour height and
 * hour column constants, splits a day column among conflicting entries, and opens an entry when it
 * is tapped. Changing WeekStart triggers a redraw, which moves the today highlight.
 */
namespace FenleDor.Droid.Fragments
{
    using System;
    using Android.Content;
    using Android.Graphics;
    using Android.Runtime;
    using Android.Text;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Common;
    using Globalization;
    using MvvmCross.Platforms.Android.Binding.Views;
    using Scheduling;
    using FenleDor.Droid.Widgets;
    using MvvmCross.Plugin.Color.Platforms.Android;
    using FenleDor.Droid.Platform;

    [Register("fenledor.droid.fragments.CalendarWeekLayout")]
    public class CalendarWeekLayout : FenleDor.Droid.Widgets.MvxFrameLayout
    {
        /// <summary>
        /// These values are in dp and are shared with the holidays row, the adapter and the pager
        /// item's scrolling. Changing them shifts all of those together.
        /// </summary>
        public const float HourColumnWidth = 20;
        public const float HourHeight = 64;

        public const int LineThickness = 1;

        private readonly Paint _hourTextPaint;
        private readonly Paint _majorLinePaint, _minorLinePaint;

        private DateTime? _weekStart;
        /// <summary>
        /// Reads default(DateTime) while unset. The setter redraws only when the value actually
        /// changes.
        /// </summary>
        public DateTime WeekStart
        {
            get => _weekStart.GetValueOrDefault();
            set
            {
                if (_weekStart != value)
                {
                    _weekStart = value;

                    this.Invalidate();
                }
            }
        }

        protected CalendarWeekLayout(
            IntPtr javaReference, JniHandleOwnership transfer
        ) : base(javaReference, transfer) { }

        /// <summary>
        /// This public constructor builds its own entry adapter on the same context.
        /// </summary>
        public CalendarWeekLayout(Context context, IAttributeSet attrs
        ) : this(context, attrs, new CalendarEntryAdapter(context)) { }

        private CalendarWeekLayout(
            Context context, IAttributeSet attrs,
            IMvxAdapterWithChangedEvent adapter
        ) : base(context, attrs, adapter)
        {
            this._hourTextPaint = new Paint
            {
                TextAlign = Paint.Align.Right,
                TextSize = this.Resources.GetDimension(Resource.Dimension.CalendarLineHour),
                SubpixelText = true,
                Color = ContextCompatEx.GetColor(context, Resource.Color.LightTextColor),
                AntiAlias = true
            };
            _hourTextPaint.SetTypeface(RobotoWidgetHelper.GetRobotoTypeface(Context, RobotoTypeface.Regular));

            this._majorLinePaint = new Paint { StrokeWidth = LineThickness, Color = ContextCompatEx.GetColor(context, Resource.Color.LightOutlineColor) };
            this._minorLinePaint = new Paint { StrokeWidth = LineThickness, Color = ContextCompatEx.GetColor(context, Resource.Color.LinesSecondary) };
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            float density = this.Resources.DisplayMetrics.Density;

            // The hour labels are right-aligned, so each label ends 16 dp from the left edge.
            float hourMarkerWidth = density * 16;

            float leftOffset = density * HourColumnWidth;
            float halfHour = density * HourHeight / 2f;
            float fullHour = halfHour * 2;

            float usableWidth = canvas.Width - leftOffset;
            int height = canvas.Height;

            // Same rounded one-seventh split as the holidays row, so the grid lines and day cells
            // line up.
            int dayWidth = (int)Math.Round(usableWidth / 7f);

            string[] hours = DateTimeFormat.Hours;

            // Draw Vertical Lines
            for (int x = 0; x < 8; x++)
            {
                float xPos = leftOffset + (x * dayWidth);

                canvas.DrawLine(xPos, 0, xPos, height, this._majorLinePaint);
            }

            // The ascent is negative, so subtracting half of (descent + ascent) centers the text
            // on the line, e.g. ascent -20 and descent 5 give an offset of -7.5, putting the
            // baseline 7.5 px below the line.
            float offset = (this._hourTextPaint.Descent() + this._hourTextPaint.Ascent()) / 2;

            // Draw hour lines
            for (int x = 0; x < 24; x++)
            {
                // With a density of 2 an hour is 128 px, so hour 3 sits at y = 384 and its
                // half-hour line at 448.
                float y = (x * fullHour);
                float my = y + halfHour;

                canvas.DrawLine(leftOffset, y, canvas.Width, y, this._majorLinePaint);
                canvas.DrawLine(leftOffset, my, canvas.Width, my, this._minorLinePaint);

                // Avoid drawing over y = 0
                if (x > 0)
                {
                    // The hours array needs at least 24 entries, since it is indexed by hour 1 to
                    // 23.
                    canvas.DrawText(hours[x], hourMarkerWidth, y - offset, this._hourTextPaint);
                }
            }

            // Draw today
            if (_weekStart.HasValue)
            {
                // Whole days from the week start to today, truncated. Only 0 to 6 means today
                // falls inside the shown week.
                int weekDay = (int)(DateTime.Today - _weekStart.Value).TotalDays;

                if (0 <= weekDay && weekDay <= 6)
                {
                    // The initializers run in order, so Alpha 10 (out of 255) is applied after
                    // Color. Reversing them would let the color's own alpha win.
                    var todayPaint = new Paint
                    {
                        Color = ContextCompatEx.GetColor(this.Context, Resource.Color.AccentColor),
                        Alpha = 10
                    };
                    todayPaint.SetStyle(Paint.Style.Fill);

                    canvas.DrawRect(leftOffset + dayWidth * weekDay, 0, leftOffset + (dayWidth * (weekDay + 1)), canvas.Height, todayPaint);
                }
            }
            
            // Called last so the entry views draw over the grid and the highlight.
            base.DispatchDraw(canvas);
        }
    }

    public class CalendarEntryAdapter : MvvmCross.Platforms.Android.Binding.Views.MvxAdapterWithChangedEvent
    {
        private DisplayMetrics _displayMetrics;
        private int? _dayWidth;
        private int? _hourColumnWidth;
        private int? _hourHeight;
        private int? _entryMargin;

        private DisplayMetrics DisplayMetrics => this._displayMetrics ?? (this._displayMetrics = DisplayHelper.GetDisplayMetrics());
        /// <summary>
        /// Based on the whole display width, not the parent's width, e.g. 1080 px with a 55 px hour
        /// column gives 1025 / 7 = 146.4, rounded to 146.
        /// </summary>
        private int DayWidth => (this._dayWidth ?? (this._dayWidth = (int)Math.Round((this.DisplayMetrics.WidthPixels - this.HourColumnWidth) / 7d))).GetValueOrDefault();
        private int HourColumnWidth => (this._hourColumnWidth ?? (this._hourColumnWidth = this.ToDisplayPixels(CalendarWeekLayout.HourColumnWidth))).GetValueOrDefault();
        public int HourHeight => (this._hourHeight ?? (this._hourHeight = this.ToDisplayPixels(CalendarWeekLayout.HourHeight))).GetValueOrDefault();
        public int EntryMargin => (this._entryMargin ?? (this._entryMargin = this.ToDisplayPixels(2))).GetValueOrDefault();

        public CalendarEntryAdapter(Context context) : base(context) { }

        protected override View GetBindableView(View convertView, object dataContext, ViewGroup parent, int templateId)
        {
            var view = base.GetBindableView(convertView, dataContext, parent, templateId);

            var entry = (AgendaEntry)dataContext;

            // The day width is split evenly among the entry and its conflicts, e.g. 146 px with
            // one conflict and a 5 px margin gives 73 - 5 = 68 px.
            int entryWidth = (int)((float)this.DayWidth / (entry.ConflictCount + 1) - this.EntryMargin);

            // The height is hours times HourHeight and TopMargin is the start time of day in the
            // same units. LeftMargin adds the gutter, a margin, the day column from
            // L10n.GetDayIndex, and ConflictIndex times (width + margin), e.g. index 1 shifts the
            // view by 73 px.
            view.LayoutParameters = new FrameLayout.LayoutParams(entryWidth, (int)(entry.Duration.TotalHours * this.HourHeight))
            {
                TopMargin = (int)(entry.StartTime.TimeOfDay.TotalHours * this.HourHeight),
                LeftMargin = this.HourColumnWidth + this.EntryMargin + (this.DayWidth * L10n.GetDayIndex((int)entry.StartTime.DayOfWeek) + (entry.ConflictIndex > 0 ? (entry.ConflictIndex * (entryWidth + this.EntryMargin)) : 0))
            };

            if (entry.IsPast)
            {
                // Past entries are drawn at half opacity.
                view.Alpha = 0.5f;
            }
            
            string title = entry.Title ?? String.Empty;

            var viewText = view.FindViewById<TextView>(Resource.Id.calendar_entry_text);

            // Title and location are joined with a space. The Spannable buffer type is what allows
            // TextFormatted to be cast to SpannableString below.
            viewText.SetText(title + " " + entry.Location, TextView.BufferType.Spannable);

            // Only the title's characters are bolded; an empty title leaves the text unstyled.
            if (title.Length > 0)
            {
                ((SpannableString)viewText.TextFormatted).SetSpan(new Android.Text.Style.StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, title.Length, SpanTypes.ExclusiveExclusive);
            }

            // A new listener is attached on each bind, so it always carries the entry currently
            // bound to this view.
            view.SetOnClickListener(new ClickListener(entry));
            
            return view;
        }

        private int ToDisplayPixels(float dps)
        {
            return DisplayHelper.DpsToPixels(this.DisplayMetrics, dps);
        }
        
        private class ClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private readonly AgendaEntry _dataContext;

            public ClickListener(AgendaEntry dataContext)
            {
                this._dataContext = dataContext;
            }

            public void OnClick(View view)
            {
                // The view's context must be an Activity, because it is needed for the
                // shared-element transition.
                var currentActivity = (Android.App.Activity)view.Context;

                // The transition is named by the TransitionFullEntry string, which links this view
                // to the entry screen's matching element.
                MvvmCross.Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntry(this._dataContext, AndroidX.Core.App.ActivityOptionsCompat.MakeSceneTransitionAnimation(currentActivity, view, currentActivity.GetString(Resource.String.TransitionFullEntry)));
            }
        }
    }
}
