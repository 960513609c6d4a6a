// Stands in for Google.Android.Material.AppBar.CollapsingToolbarLayout (Xamarin.Google.Android.Material).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.AppBar
{
    public class CollapsingToolbarLayout : FrameLayout
    {
        public CollapsingToolbarLayout(Context context) : base(context)
        {
        }

        public CollapsingToolbarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected CollapsingToolbarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ExpandedTitleColor { get; private set; }

        public int CollapsedTitleTextColor { get; private set; }

        /// <summary>
        /// Both setters only store the color here, while the real layout recolors its title.
        /// </summary>
        public void SetExpandedTitleColor(int color) => ExpandedTitleColor = color;

        public void SetCollapsedTitleTextColor(int color) => CollapsedTitleTextColor = color;
    }
}
