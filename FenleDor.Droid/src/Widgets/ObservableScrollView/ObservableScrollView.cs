/*
 * Raises a ScrollChanged event from the platform's scroll callback with only the new vertical
 * offset, so code can follow the scroll position without subclassing the view.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace FenleDor.Droid.Widgets.ObservableScrollView
{
    /// <summary>
    /// A scroll view that reports each change of its scroll position.
    /// </summary>
    [Register("fenledor.droid.widgets.observablescrollview.ObservableScrollView")]
    public class ObservableScrollView : ScrollView
    {
        protected ObservableScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ObservableScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ScrollChangedEventArgs> ScrollChanged;

        /// <summary>
        /// The base runs first so the view's own scroll handling is done before listeners run; the
        /// horizontal offsets and the old vertical offset are dropped.
        /// </summary>
        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            base.OnScrollChanged(l, t, oldl, oldt);

            ScrollChanged?.Invoke(this, new ScrollChangedEventArgs(t));
        }
    }
}
