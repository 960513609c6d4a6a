/*
 * Shows the week calendar with a custom action bar whose title and rotation-week caption are bound
 * to the view model, plus a pager of week pages. While the fragment is resumed, a timer fires once
 * per minute and posts to the UI thread to move the timeline of the page currently shown. The
 * timer is created in OnResume and disposed in OnPause and in Dispose.
 */
using System;
using System.Threading;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels.Calendar;
using Toast = Android.Widget.Toast;

namespace FenleDor.Droid.Fragments
{
	[Register("fenledor.droid.fragments.CalendarWeekFragment")]
	public class CalendarWeekFragment : CalendarFragment<CalendarWeekViewModel>
	{
		private Timer _minuteTimer;

		public override int LayoutResourceId => Resource.Layout.fragment_calendar_week;

		public override int? MenuResourceId => Resource.Menu.calendar_week;

		public int CurrentScrollOffset = 0;
		public Toast HolidayToast;
		private MvxViewPager _pager;

		protected override Android.Views.View GetActionBarView()
		{
			var layout = LayoutInflater.Inflate(Resource.Layout.actionbar_calendar_week, null);

			var titleView = layout.FindViewById<TextView>(Resource.Id.title);
			var captionView = layout.FindViewById<TextView>(Resource.Id.caption);

			// Drop-down arrow on the right of the title, spaced by a dimension resource.
			titleView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.ic_fa_arrow_down_drop, 0);
			titleView.CompoundDrawablePadding = Resources.GetDimensionPixelSize(Resource.Dimension.calendar_week_title_drawable_padding);

			var bindingSet = this.CreateBindingSet<CalendarWeekFragment, CalendarWeekViewModel>();

			bindingSet.Bind(layout.FindViewById<TextView>(Resource.Id.title)).For(x => x.Text).To(x => x.PageTitleWithoutWeek);
			bindingSet.Bind(captionView).For(x => x.Text).To(x => x.RotationWeekText);
			// The caption's visibility is derived from RotationWeekText through the converter
			// registered as "Visibility".
			bindingSet.Bind(captionView).For(x => x.Visibility).To(x => x.RotationWeekText).WithConversion("Visibility");

			bindingSet.Apply();

			return layout;
		}

		public override void OnResume()
		{
			base.OnResume();

			// Set the timeline to loop every minute. Gets disposed on pause.
			_minuteTimer = new Timer(
				MinuteTimerCallback,
				null,
				TimeSpan.FromSeconds(60 - DateTimeEx.Now.Second),
				TimeSpan.FromMinutes(1));
		}

		public override void OnPause()
		{
			base.OnPause();

			if (_minuteTimer != null)
			{
				_minuteTimer.Dispose();
				// Reset to null, which both OnPause and Dispose check before disposing.
				_minuteTimer = null;
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			_pager = view.FindViewById<MvxViewPager>(Resource.Id.pager);
			_pager.Adapter = new CalendarWeekPagerAdapter(this, (IMvxAndroidBindingContext)BindingContext);
			_pager.ItemTemplateId = Resource.Layout.layout_calendar_week_pager_item;

			return view;
		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

		}


		private void MinuteTimerCallback(object state)
		{
			// The timer runs on a pool thread, so the update is posted to the fragment's view to
			// run on the UI thread, and nothing happens when the fragment has no view.
			this.SafeGet(x => x.View)?.Post(() =>
			{
				(_pager
					?.SafeGet()
					?.GetCurrentItemView() as CalendarWeekPagerItem)
					?.SetTimelineOffset();
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Drops the pager reference and stops the timer if it is still running.
				_pager = null;

				if (_minuteTimer != null)
				{
					_minuteTimer.Dispose();
					_minuteTimer = null;
				}
			}

			base.Dispose(disposing);
		}
	}
}
