// Stands in for AndroidX.DrawerLayout.Widget.DrawerLayout (Xamarin.AndroidX.DrawerLayout): which drawers are open.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.DrawerLayout.Widget
{
    public class DrawerLayout : ViewGroup
    {
        readonly HashSet<int> _open = new HashSet<int>();

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected DrawerLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Gravities match only as given here, so Start never matches Left, unlike the real layout.
        /// </summary>
        public void OpenDrawer(int gravity) => _open.Add(gravity);

        public void CloseDrawers() => _open.Clear();

        public bool IsDrawerOpen(int drawerGravity) => _open.Contains(drawerGravity);
    }
}
