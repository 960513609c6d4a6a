/*
 * Shows a calendar month as a pager of pages, one page per item the adapter receives. Each page
 * draws a header row of seven short weekday names, then places one day cell per entry of the month
 * model's Days list into a seven-column grid, and paints the grid lines over the cells. Each day
 * cell keeps its own binding context and draws its day number, its selection or holiday background
 * and a holiday glyph. It also lays out one small coloured square per agenda entry in rows
 * anchored to the cell's bottom. Tapping a cell writes that day's data into the month model's
 * SelectedDay.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Color.Platforms.Android;
using MvvmCross.WeakSubscription;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using FenleDor.Globalization;
using FenleDor.Scheduling;
using FenleDor.UI.ViewModels.Calendar;

namespace FenleDor.Droid.Fragments
{
	public class CalendarMonthAdapter : MvxDynamicPagerAdapter
	{
		/// <summary>
		/// Constructor taking a JNI handle and an ownership flag, the form Xamarin.Android uses to
		/// wrap an existing Java object.
		/// </summary>
		protected CalendarMonthAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
			: base(javaReference, transfer) {}

		public CalendarMonthAdapter(Context context, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext bindingContext)
			: base(context, bindingContext) {}

		/// <summary>
		/// Every page gets a new CalendarMonthLayout whose data context is the page item; position
		/// is not used.
		/// </summary>
		protected override MvxViewPagerItem GetView(int position, object item)
		{
			return new CalendarMonthLayout(Context, BindingContext.LayoutInflaterHolder, item);
		}
	}

	public sealed class CalendarMonthLayout : MvxViewPagerItem
	{
		/// <summary>
		/// Row height in dp; DayHeightPixels converts it to pixels.
		/// </summary>
		public const float DayHeight = 60f;

		/// <summary>
		/// The pixel sizes below are computed from Resources.DisplayMetrics on first read, cached
		/// in these nullable fields and not recomputed afterwards.
		/// </summary>
		private int? _outlineWidth;
		private const int DaySeparatorWidth = 1;
		private int? _headerHeightPixels;
		private int? _dayWidthPixels;
		private int? _dayHeightPixels;

		private readonly Paint _outlinePaint;
		private readonly Paint _daySeparatorPaint;

		private int OutlineWidth
		{
			get
			{
				if (!_outlineWidth.HasValue)
				{
					// One dp rounded to whole pixels, e.g. a density of 2.625 gives a 3 px
					// outline.
					_outlineWidth = (int)Math.Round(Resources.DisplayMetrics.Density);
				}

				return _outlineWidth.Value;
			}
		}

		private int HeaderHeightPixels
		{
			get
			{
				if (!_headerHeightPixels.HasValue)
				{
					_headerHeightPixels = DisplayHelper.DpsToPixels(Resources.DisplayMetrics, 28f);
				}

				return _headerHeightPixels.Value;
			}
		}

		private int DayWidthPixels
		{
			get
			{
				if (!_dayWidthPixels.HasValue)
				{
					// Column width is the full display width over seven, rounded, e.g. 1080 px
					// gives 154; the grid assumes the page spans the display width.
					_dayWidthPixels = (int) Math.Round(Resources.DisplayMetrics.WidthPixels / 7d);
				}

				return _dayWidthPixels.Value;
			}
		}

		private int DayHeightPixels
		{
			get
			{
				if (!_dayHeightPixels.HasValue)
				{
					_dayHeightPixels = DisplayHelper.DpsToPixels(Resources.DisplayMetrics, DayHeight);
				}

				return _dayHeightPixels.Value;
			}
		}

		public CalendarMonthModel DataContext
		{
			// A data context that is not a CalendarMonthModel throws InvalidCastException here;
			// null passes through.
			get { return (CalendarMonthModel)base.DataContext; }
		}

		public CalendarMonthLayout(Context context, MvvmCross.Platforms.Android.Binding.Views.IMvxLayoutInflaterHolder layoutInflater, object dataContext) 
			: base(context, layoutInflater, dataContext)
		{
			var borderColor = ContextCompatEx.GetColor(context, Resource.Color.light_grey);

			_outlinePaint = new Paint
			{
				StrokeWidth = OutlineWidth,
				Color = borderColor
			};

			_daySeparatorPaint = new Paint
			{
				StrokeWidth = DaySeparatorWidth,
				Color = borderColor
			};

			SetBackgroundColor(Color.White);

			OnDataContextSet();
		}

		private IDisposable _subscription;
		private void OnDataContextSet()
		{
			// The previous subscription is disposed so repeated calls never leave two handlers
			// attached.
			if (_subscription != null)
			{
				_subscription.Dispose();
				_subscription = null;
			}

			if (DataContext != null)
			{
				// A weak subscription, so the model does not keep this view alive.
				_subscription = DataContext.WeakSubscribe(DataContextOnPropertyChanged);

				if (DataContext.Days != null)
				{
					OnItemsSourceSet();
				}
			}
		}

		private void OnItemsSourceSet()
		{
			// Everything is removed, header included, so each Days change rebuilds every child
			// view.
			RemoveAllViews();

			for (int i = 0; i < 7; i++)
			{
				var col = new TextView(new ContextThemeWrapper(Context, Resource.Style.DefaultTextAppearance_CalendarMonth));
				// GetDayFromIndex maps the column to a weekday, so the header order follows that
				// mapping rather than a fixed first day.
				col.Text = DateTimeFormat.GetShortDayName(L10n.GetDayFromIndex(i));
				var layoutParams = new FrameLayout.LayoutParams(DayWidthPixels, HeaderHeightPixels);
				// Children are positioned only through left and top margins.
				layoutParams.LeftMargin = i * DayWidthPixels;

				AddView(col, layoutParams);
			}

			var c = DataContext;

			// The header row is still built when the model or its Days list is null.
			if (c == null || c.Days == null) return;

			for (var i = 0; i < c.Days.Count; i++)
			{
				var dLayout = new CalendarMonthDayLayout(Context, AndroidBindingContext.LayoutInflaterHolder, c.Days[i]);
				dLayout.Click += DayOnClick;

				// The cell is one separator narrower and shorter than its slot, which leaves a 1
				// px gap on the right and bottom where DispatchDraw's lines show.
				var d = new FrameLayout.LayoutParams(DayWidthPixels - DaySeparatorWidth, DayHeightPixels - DaySeparatorWidth);
				// Row is i / 7 rounded down and column is i % 7, e.g. i = 9 gives row 1 and column
				// 2, so the top margin is header + one day height and the left margin is 2 × day
				// width.
				d.TopMargin = HeaderHeightPixels + ((int) Math.Floor(i / (float) 7)*DayHeightPixels);
				d.LeftMargin = (i % 7)*DayWidthPixels;

				AddView(dLayout, d);
			}
		}

		private void DataContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.IsInMonoLimbo()) return;

			switch (e.PropertyName)
			{
				// Only a Days change triggers a rebuild; other property changes of the month model
				// are ignored here.
				case "Days":
					OnItemsSourceSet();
					break;
			}
		}

		private void DayOnClick(object sender, EventArgs e)
		{
			if (DataContext == null) return;

			// The sender is the tapped cell, and its DayAndEntries becomes the month's selected
			// day.
			DataContext.SelectedDay = ((CalendarMonthDayLayout) sender).DataContext;
		}

		protected override void DispatchDraw(Canvas canvas)
		{
			// Children are drawn first so the grid lines are painted over them.
			base.DispatchDraw(canvas);

			var headerHeight = HeaderHeightPixels;
			var dayHeight = DayHeightPixels;
			var width = canvas.Width;
			var height = canvas.Height;
			// Column width is recomputed from the canvas width, not taken from DayWidthPixels; the
			// two agree only when the canvas is as wide as the display.
			var dayWidth = (int)Math.Round(width/(float)7);

			// Each pass draws one vertical line at column i and one horizontal line below the
			// header at row i, seven of each, covering the top and bottom of six rows.
			for (int i = 0; i < 7; i++)
			{
				var x = i*dayWidth;
				var y = headerHeight + i*dayHeight;

				canvas.DrawLine(x, headerHeight, x, height, _daySeparatorPaint);
				// i % 6 == 0 picks the thicker outline for i = 0 and i = 6, the line under the
				// header and the bottom of the sixth row; inner rows use the 1 px separator.
				canvas.DrawLine(0, y, width, y, i%6 == 0 ? _outlinePaint : _daySeparatorPaint);
			}
		}
	}


	/// <summary>
	/// Day cell that owns its binding context, draws its own background and text, and lays out one
	/// child marker per entry.
	/// </summary>
	public sealed class CalendarMonthDayLayout : ViewGroup, MvvmCross.Binding.BindingContext.IMvxBindingContextOwner
	{
		private readonly MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext _bindingContext;

		public MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext AndroidBindingContext => _bindingContext;
		public MvvmCross.Binding.BindingContext.IMvxBindingContext BindingContext
		{
			get { return _bindingContext; }
			// The binding context is fixed at construction; assigning a new one throws.
			set { throw new NotImplementedException("BindingContext is readonly in the list item"); }
		}

		private int? _entrySizePixels;
		private IDisposable _subscription;
		// Saved, in case we're detached from the window and our binding is removed
		private CalendarMonthModel.DayAndEntries _cachedDataContext;
		private bool _isAttachedToWindow;

		/// <summary>
		/// While detached, the value only goes into the cache and the bound context is cleared;
		/// OnAttachedToWindow writes the cached value back.
		/// </summary>
		public CalendarMonthModel.DayAndEntries DataContext
		{
			get { return (CalendarMonthModel.DayAndEntries)_bindingContext.DataContext; }
			set
			{
				if (_isAttachedToWindow)
				{
					_bindingContext.DataContext = value;
				}
				else
				{
					_cachedDataContext = value;

					if (_bindingContext.DataContext != null)
					{
						_bindingContext.DataContext = null;
					}
				}
			}
		}

		public int EntrySizePixels
		{
			get
			{
				if (!_entrySizePixels.HasValue)
				{
					_entrySizePixels = DisplayHelper.DpsToPixels(Resources.DisplayMetrics, 8f);
				}

				return _entrySizePixels.Value;
			}
		}

		public CalendarMonthDayLayout(Context context, MvvmCross.Platforms.Android.Binding.Views.IMvxLayoutInflaterHolder layoutInflater, object dataContext) : base(context)
		{
			_bindingContext = new MvvmCross.Platforms.Android.Binding.BindingContext.MvxAndroidBindingContext(context, layoutInflater, dataContext);

			// 4 dp padding on all sides; OnLayout reads only PaddingLeft and uses it for both
			// axes.
			var p = DisplayHelper.DpsToPixels(Resources.DisplayMetrics, 4);
			SetPadding(p, p, p, p);

			OnDataContextSet();
		}

		private void OnDataContextSet()
		{
			if (_subscription != null)
			{
				_subscription.Dispose();
				_subscription = null;
			}

			if (DataContext != null)
			{
				_subscription = DataContext.WeakSubscribe(DataContextOnPropertyChanged);

				if (DataContext.Entries != null)
				{
					OnItemsSourceSet();
				}
			}
		}

		private void OnItemsSourceSet()
		{
			RemoveAllViews();

			if (DataContext == null || DataContext.Entries == null) return;

			foreach (var item in DataContext.Entries)
			{
				// No layout params are given; the marker's size comes from OnMeasure.
				AddView(new CalendarMonthDayEntry(Context, item));
			}
		}

		private void DataContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.IsInMonoLimbo()) return;

			switch (e.PropertyName)
			{
				case "Entries":
					OnItemsSourceSet();
					break;
				// The day number, the colours and the selection fill are drawn in DispatchDraw
				// rather than by child views, so a redraw has to be requested.
				case "Day":
				case "IsOtherMonth":
				case "IsSelected":
					// Otherwise not updated
					Invalidate();
					break;
			}
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			// Takes the size the parent offers, which the month page sets through the cell's
			// layout params.
			var width = MeasureSpec.GetSize(widthMeasureSpec);
			var height = MeasureSpec.GetSize(heightMeasureSpec);

			SetMeasuredDimension(ResolveSize(width, widthMeasureSpec), ResolveSize(height, heightMeasureSpec));

			for (int i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);

				if (child.Visibility == ViewStates.Gone) continue;

				// Every visible marker is measured as an exact EntrySizePixels square.
				var measureSpec = MeasureSpec.MakeMeasureSpec(EntrySizePixels, MeasureSpecMode.Exactly);
				child.Measure(measureSpec, measureSpec);
			}
		}

		protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
		{
			if (ChildCount == 0) return;

			var p = PaddingLeft;
			var m = DisplayHelper.DpsToPixels(Resources.DisplayMetrics, 2);
			var w = EntrySizePixels;
			var mw = (MeasuredWidth - (p * 2));
			var mh = (MeasuredHeight - (p * 2));

			// Markers per row fit in the inner width, e.g. width 150, padding 10, w 21 and m 5
			// give mw 130 and floor(130 / 26) = 5 per row, so 7 markers need ceil(7 / 5) = 2 rows.
			int numPerLine = (int)Math.Floor(mw / (float)(w + m));
			int numRows = (int)Math.Ceiling(ChildCount / (float)numPerLine);
			
			var x = p;
			// The start row is chosen so the last row ends at the bottom padding: with height 150,
			// y = 130 − 52 + 5 + 10 = 93, rows sit at 93 and 119, and the second ends at 140 = 150
			// − 10.
			var y = (mh - numRows * (w + m) + m) + p;

			for (int i = 0; i < ChildCount; i++)
			{
				var child = GetChildAt(i);

				if (child.Visibility == ViewStates.Gone) continue;

				child.Layout(x, y, x + child.MeasuredWidth, y + child.MeasuredHeight);

				// Wrapping counts by child index, so children marked Gone still take up a slot in
				// the count.
				if (((i + 1) % numPerLine) == 0)
				{
					x = p;
					y += w + m;
				}
				else
				{
					x += w + m;
				}
			}
		}

		protected override void DispatchDraw(Canvas canvas)
		{
			var data = DataContext;

			var dayText = data.Day.Day.ToString(CultureInfo.InvariantCulture);
			int dayTextColor;

			// Colour precedence is today, then another month's day, then the default; the
			// selection fill below overrides it with white.
			if (data.IsCurrent)
			{
				dayTextColor = Resource.Color.holo_blue_dark;
			}
			else if (data.IsOtherMonth)
			{
				dayTextColor = Resource.Color.light_grey;
			}
			else
			{
				dayTextColor = Resource.Color.dark_grey;
			}

			var dayPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.SubpixelText)
			{
				TextAlign = Paint.Align.Left,
				TextSize = Resources.GetDimension(Resource.Dimension.text_size_small),
				Color = ContextCompatEx.GetColor(Context, dayTextColor)
			};

			dayPaint.SetTypeface(RobotoWidgetHelper.GetRobotoTypeface(Context, RobotoTypeface.Regular));

			var bounds = new Rect();
			// Text bounds are measured so the glyph's top-left corner can be placed exactly at the
			// padding corner (drawn at −Left + PaddingLeft, −Top + PaddingTop).
			dayPaint.GetTextBounds(dayText, 0, dayText.Length, bounds);

			// The fill is drawn before the text and the markers; selection takes precedence over
			// the holiday background.
			if (data.IsSelected)
			{
				canvas.DrawColor(ContextCompatEx.GetColor(Context, Resource.Color.holo_blue_light));
				dayPaint.Color = Color.White;
			}
			else if (data.IsHoliday)
			{
				canvas.DrawColor(ContextCompatEx.GetColor(Context, Resource.Color.holiday_background));
			}

			if (data.IsHoliday)
			{
				// 16 sp converted to pixels through ScaledDensity.
				float textSize = 16 * Resources.DisplayMetrics.ScaledDensity;
				var holPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.SubpixelText)
				{
					Color = DataContext.IsSelected ? Color.White : ContextCompatEx.GetColor(Context, Resource.Color.light_grey),
					TextAlign = Paint.Align.Center,
					TextSize = textSize,
				};
				// The holiday marker is one glyph from the bundled icon font.
				holPaint.SetTypeface(Typeface.CreateFromAsset(Context.Assets, "fonts/CalvezaIcons.ttf"));

				var holText = '\uea0c'.ToString();
				var holBounds = new Rect();
				holPaint.GetTextBounds(holText, 0, holText.Length, holBounds);

				// Centred horizontally; vertically, subtracting ExactCenterY centres the glyph on
				// the canvas middle, then it is shifted down by PaddingTop plus the day text's
				// bottom bound.
				canvas.DrawText(holText, canvas.Width / 2f, PaddingTop + bounds.Bottom + (canvas.Height / 2f) - holBounds.ExactCenterY(), holPaint);
			}
			
			canvas.DrawText(dayText, bounds.Left * -1 + PaddingLeft, bounds.Top * -1 + PaddingTop, dayPaint);
			
			// Entry markers are drawn last, over the background and the text.
			base.DispatchDraw(canvas);
		}

		protected override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();

			// The flag is set before the restore so the setter writes to the binding context
			// instead of the cache.
			_isAttachedToWindow = true;

			if (_cachedDataContext != null && DataContext == null)
			{
				DataContext = _cachedDataContext;
			}
		}

		protected override void OnDetachedFromWindow()
		{
			// Saved first; the flag is still true here, so assigning null clears the binding
			// context directly, and the flag is lowered only after the base call.
			_cachedDataContext = DataContext;
			DataContext = null;

			base.OnDetachedFromWindow();

			_isAttachedToWindow = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ClearAllBindings();
				_cachedDataContext = null;
			}

			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Marker for one agenda entry: a rounded rectangle filled with the entry's colour and outlined
	/// in white.
	/// </summary>
	public sealed class CalendarMonthDayEntry : View
	{
		private readonly int _cornerRadius;
		private readonly Paint _backgroundPaint;
		private readonly Paint _strokePaint;

		public CalendarMonthDayEntry(Context context, AgendaEntry entry) : base(context)
		{
			_cornerRadius = context.Resources.GetDimensionPixelSize(Resource.Dimension.calendar_month_event_corner_radius);
			_backgroundPaint = new Paint(PaintFlags.AntiAlias)
			{
				Color = entry.ColorValue.ToNativeColor(),
				StrokeWidth = Resources.DisplayMetrics.Density
			};
			_backgroundPaint.SetStyle(Paint.Style.Fill);
			_strokePaint = new Paint(PaintFlags.AntiAlias)
			{
				Color = Color.White,
				StrokeWidth = Resources.DisplayMetrics.Density
			};
			// The outline is drawn second and centred on the edge, so only about half of its
			// one-dp width falls inside the view.
			_strokePaint.SetStyle(Paint.Style.Stroke);
		}

		public override void Draw(Canvas canvas)
		{
			base.Draw(canvas);

			// The rectangle spans the whole canvas, i.e. the exact square set in the parent's
			// OnMeasure.
			var rect = new RectF(0, 0, canvas.Width, canvas.Height);
			canvas.DrawRoundRect(rect, _cornerRadius, _cornerRadius, _backgroundPaint);
			canvas.DrawRoundRect(rect, _cornerRadius, _cornerRadius, _strokePaint);
		}
	}
}
