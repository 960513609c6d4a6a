using System;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// The spans under a tapped link; a handler sets Handled to stop the link from opening.
    /// </summary>
    public class LocalLinkEventArgs : EventArgs
    {
        public LocalLinkEventArgs(Java.Lang.Object[] clickedSpans)
        {
            ClickedSpans = clickedSpans;
        }

        public Java.Lang.Object[] ClickedSpans { get; }

        public bool Handled { get; set; }
    }
}
