/*
 * A pager adapter with one page per CalendarWeekModel. Each page is built as a
 * CalendarWeekPagerItem that holds the owning fragment, which the pages use to share the scroll
 * offset and the holiday toast. A page's item id is its week start formatted as year, month and
 * day, so models with the same week start share an id.
 */
namespace FenleDor.Droid.Fragments
{
    using System;
    using Android.Content;
    using Android.OS;
    using Android.Content.Res;
    using Android.Runtime;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using AndroidX.Fragment.App;
    using MvvmCross.Platforms.Android.Binding.BindingContext;
    using UI.ViewModels.Calendar;
    using FenleDor.Droid.Widgets;

    public class CalendarWeekPagerAdapter : MvxDynamicPagerAdapter
    {
        private readonly CalendarWeekFragment _fragment;

        /// <summary>
        /// This constructor is required in order to subclass Java constructors.
        /// </summary>
        protected CalendarWeekPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// The base takes the fragment's Activity, so the fragment must be attached when this runs.
        /// </summary>
        public CalendarWeekPagerAdapter(CalendarWeekFragment fragment) : base(fragment.Activity)
        {
            this._fragment = fragment;
        }

        public CalendarWeekPagerAdapter(CalendarWeekFragment fragment, IMvxAndroidBindingContext bindingContext) : base(fragment.Activity, bindingContext)
        {
            this._fragment = fragment;
        }

        /// <summary>
        /// Every item must be a CalendarWeekModel; the cast throws otherwise.
        /// </summary>
        protected override MvxViewPagerItem GetView(int position, object item)
            => new CalendarWeekPagerItem(this._fragment, this.BindingContext.LayoutInflaterHolder, (CalendarWeekModel)item, this.ItemTemplateId);

        /// <summary>
        /// Only the date part of WeekStart goes into the id, so a time of day on the value does not
        /// change it.
        /// </summary>
        public override Java.Lang.Object GetItemId(object item)
            => ((CalendarWeekModel)item).WeekStart.ToString("yyyy-MM-dd");
    }
}
