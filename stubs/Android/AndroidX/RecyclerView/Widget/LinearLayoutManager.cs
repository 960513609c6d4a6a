// Stands in for AndroidX.RecyclerView.Widget.LinearLayoutManager (Xamarin.AndroidX.RecyclerView).
using System;
using Android.Content;
using Android.Runtime;

namespace AndroidX.RecyclerView.Widget
{
    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }

        /// <summary>Nothing is laid out beyond the screen, so a scroll moves by all that was asked.</summary>
        public virtual int ScrollVerticallyBy(int dy, RecyclerView.Recycler recycler, RecyclerView.State state) => Orientation == Vertical ? dy : 0;
    }
}
