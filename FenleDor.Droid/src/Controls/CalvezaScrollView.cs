/*
 * ScrollView subclass that republishes every scroll offset change as a ScrollChanged event
 * carrying the new and previous offsets.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace FenleDor.Droid.Controls
{
    public class CalvezaScrollView : ScrollView
    {
        public event EventHandler<ScrollChangedEventArgs> ScrollChanged;

        /// <summary>
        /// This constructor lets the Android runtime wrap an existing Java instance, for example
        /// when the view is inflated from a layout.
        /// </summary>
        protected CalvezaScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        public CalvezaScrollView(Context context) : base(context)
        { }

        public CalvezaScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        { }

        public CalvezaScrollView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        { }

        protected override void OnScrollChanged(int x, int y, int oldX, int oldY)
        {
            // The base call runs first, so the ScrollView's own handling is done before
            // subscribers are notified.
            base.OnScrollChanged(x, y, oldX, oldY);

            // With no subscribers the event field is null, so raising it without this check would
            // throw.
            if (this.ScrollChanged != null)
            {
                this.ScrollChanged(this, new ScrollChangedEventArgs(x, y, oldX, oldY));
            }
        }
    }

    public class ScrollChangedEventArgs : EventArgs
    {
        public int X { get; private set; }
        public int Y { get; private set; }
        public int OldX { get; private set; }
        public int OldY { get; private set; }

        public ScrollChangedEventArgs(int x, int y, int oldX, int oldY)
        {
            this.X = x;
            this.Y = y;
            this.OldX = oldX;
            this.OldY = oldY;
        }
    }
}
