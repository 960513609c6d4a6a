/*
 * View pager that moves to the page holding a bound selected item, looked up by its adapter
 * position.
 */
using Android.Content;
using Android.Util;
using Java.Interop;
using FenleDor.Droid.Widgets;
using MvvmCross.Binding;
using System;
using Android.Runtime;

namespace FenleDor.Droid.Fragments
{
    [Register("fenledor.droid.fragments.CalendarViewPager")]
    public class CalendarViewPager : MvxViewPager
    {
        protected CalendarViewPager(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public CalendarViewPager(Context context) : base(context) { }
        public CalendarViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override void SetSelectedItem(object item)
        {
            // Smooth scrolling is used only when the current page is not the first. From page 0
            // the pager jumps straight to the new position; from page 3 it animates there.
            this.SetCurrentItem(this.Adapter.GetPosition(item), this.CurrentItem != 0);
        }
    }
}
