/*
 * One page of the week pager. It binds the CalendarWeekLayout's WeekStart to the model and keeps
 * vertical scroll consistent across pages through the fragment's CurrentScrollOffset, which each
 * page writes when it scrolls and reads when it is created or selected. On first show it scrolls
 * to the model's InitialTime, either right away or once the model reports that property. This is
 * skipped if the user has scrolled or an offset is already stored. Tapping a holiday cell shows
 * the holiday name in a toast that replaces any earlier one, and selection shows the current-time
 * line only for the current week.
 */
namespace FenleDor.Droid.Fragments
{
    using System;
    using System.ComponentModel;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using AndroidX.Fragment.App;
    using Common;
    using Microsoft.Extensions.Logging;
    using MvvmCross;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Exceptions;
    using MvvmCross.Platforms.Android.Binding.Views;
    using FenleDor.UI.ViewModels.Calendar;
    using FenleDor.Droid.Widgets;
    using FenleDor.Droid.Widgets.ObservableScrollView;
    using MvvmCross.Binding.Extensions;
    using MvvmCross.WeakSubscription;

    public sealed class CalendarWeekPagerItem : MvxViewPagerItem
    {
        private readonly CalendarWeekFragment _fragment;
        /// <summary>
        /// Set by any scroll change; once true it stops the initial automatic scroll.
        /// </summary>
        private bool _userScrolled;
        /// <summary>
        /// Holds the weak subscription only until InitialTime arrives, then it is disposed.
        /// </summary>
        private IDisposable _subscription;

        private readonly ObservableScrollView _scrollView;
        private readonly View _timelineView;

        public new CalendarWeekModel DataContext => (CalendarWeekModel)base.DataContext;

        public CalendarWeekPagerItem(
            IntPtr javaReference, JniHandleOwnership transfer
        ) : base(javaReference, transfer) { }

        public CalendarWeekPagerItem(
            CalendarWeekFragment fragment, IMvxLayoutInflaterHolder layoutInflater,
            CalendarWeekModel dataContext,
            int templateId
        ) : base(fragment.Activity, layoutInflater, dataContext, templateId)
        {
            this._fragment = fragment;
            this._scrollView = this.FindViewById<ObservableScrollView>(Resource.Id.SV_DayView_CalendarEntryAgenda);
            this._timelineView = this.FindViewById<View>(Resource.Id.PlaceholderHourLine);

            var calendarLayout = this.FindViewById<CalendarWeekLayout>(Resource.Id.CalendarWeekLayout);
            var holidaysLayout = this.FindViewById<CalendarWeekHolidaysLayout>(Resource.Id.LL_CalendarWeekHolidays);

            this.CreateBindingSet<CalendarWeekPagerItem, CalendarWeekModel>()
                .Bind(calendarLayout).For(x => x.WeekStart).To(x => x.WeekStart)
                .Apply();

            // Posted to the view's message queue so it runs after construction finishes rather
            // than on a view that is still being set up.
            this._scrollView.Post(() => this._scrollView.ScrollTo(0, this._fragment.CurrentScrollOffset));
            this._scrollView.ScrollChanged += this.OnScrollChanged;

            if (dataContext != null)
            {
                if (dataContext.InitialTime != null)
                {
                    this.DoFirstScroll();
                }
                else
                {
                    // A weak subscription, so the model does not keep this page alive while
                    // waiting for InitialTime.
                    this._subscription = dataContext.WeakSubscribe(this.DataContextOnPropertyChanged);
                }
            }

            for (int i = 0; i < holidaysLayout.ChildCount; i++)
            {
                // Copies the index because a C# for-loop variable is shared across iterations, and
                // every handler would otherwise see the final value.
                int i1 = i;
                holidaysLayout.GetChildAt(i).Click += (s, e) =>
                {
                    // Child i of the holiday row maps to Days[i], so Days needs at least as many
                    // entries as there are children.
                    var dayInfo = this.DataContext.Days[i1];

                    if (!dayInfo.IsHoliday) return;

                    // Cancels the toast held by the fragment so toasts from repeated taps do not
                    // queue up.
                    this._fragment.HolidayToast?.Cancel();

                    var toast = this._fragment.HolidayToast = Toast.MakeText(this._fragment.Activity, dayInfo.HolidayName, ToastLength.Long);
                    toast.Show();
                };
            }
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            this._userScrolled = true;
            // Storing the offset on the fragment lets the other pages restore it when they are
            // selected.
            this._fragment.CurrentScrollOffset = e.ScrollY;
        }

        private void DataContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CalendarWeekModel.InitialTime))
            {
                // Unsubscribes on the first InitialTime change, so the initial scroll happens at
                // most once this way.
                this._subscription.Dispose();
                this._subscription = null;

                this.DoFirstScroll();
            }
        }

        private void DoFirstScroll()
        {
            try
            {
                var context = this.DataContext;
                if (context == null) return;

                var initialTime = context.InitialTime;

                // CurrentScrollOffset <= 0 means no page has stored an offset yet, so an offset
                // another page already set is not overridden.
                if (this._scrollView != null
                    && !this._userScrolled
                    && initialTime != null
                    && this._fragment.CurrentScrollOffset <= 0)
                {
                    // For example, an InitialTime of 8:30 gives 8.5 × 64 = 544 dp, which is then
                    // converted to pixels.
                    int scrollOffset = DisplayHelper.DpsToPixels((float)initialTime.Value.TotalHours * CalendarWeekLayout.HourHeight);
                    this._scrollView.Post(() => { this._scrollView.SmoothScrollTo(0, scrollOffset); });
                    // Stored right away so other pages use it even before the smooth scroll has
                    // finished.
                    this._fragment.CurrentScrollOffset = scrollOffset;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so a scroll error does not propagate out of
                // the constructor or the property-change handler.
                Mvx.IoCProvider.Resolve<ILoggerProvider>()
                    .CreateLogger(this.GetType().Name)
                    .LogError("CalendarWeekPagerItem: An error occurred during first scroll\n" + ex.ToLongString());
            }
        }

        public override void OnSelected()
        {
            if (this._timelineView != null)
            {
                if (this.DataContext?.IsCurrentWeek == true)
                {
                    this.SetTimelineOffset();
                    this._timelineView.Visibility = ViewStates.Visible;
                }
                else
                {
                    this._timelineView.Visibility = ViewStates.Gone;
                }
            }

            // Restores the shared offset whenever this page becomes selected.
            this._scrollView.Post(() => this._scrollView.ScrollTo(0, this._fragment.CurrentScrollOffset));
        }

        public void SetTimelineOffset()
        {
            const float scale = CalendarWeekLayout.HourHeight;

            // For example, 14:15 gives 14.25 × 64 = 912 dp from the top of the day.
            float offset = scale * (float)DateTimeEx.Now.TimeOfDay.TotalHours;

            var targetView = this._timelineView.SafeGet();
            // The null-conditional call skips positioning when SafeGet yields null.
            targetView?.SetY(DisplayHelper.DpsToPixels(this.Resources.DisplayMetrics, offset));
        }
    }
}
