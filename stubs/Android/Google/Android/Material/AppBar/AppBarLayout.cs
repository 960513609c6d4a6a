// Stands in for Google.Android.Material.AppBar.AppBarLayout (Xamarin.Google.Android.Material), named in
// the layouts.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.AppBar
{
    /// <summary>
    /// This keeps LinearLayout's default horizontal orientation, unlike the real layout, which is
    /// always vertical.
    /// </summary>
    public class AppBarLayout : LinearLayout
    {
        public AppBarLayout(Context context) : base(context)
        {
        }

        public AppBarLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AppBarLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
