using System;

namespace FenleDor.Droid.Widgets.ObservableScrollView
{
    public class ScrollChangedEventArgs : EventArgs
    {
        public ScrollChangedEventArgs(int scrollY)
        {
            ScrollY = scrollY;
        }

        /// <summary>
        /// The new vertical scroll offset in pixels.
        /// </summary>
        public int ScrollY { get; }
    }
}
