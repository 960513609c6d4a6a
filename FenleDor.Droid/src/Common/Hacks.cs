/*
 * Restyles a toolbar's title view by finding the TextView that shows the title and giving it the
 * Roboto Regular face and a size from the toolbar_title_text_size dimension. The search is
 * recursive and depth first, and the toolbar's original title is put back at the end.
 */
using System;
using Android.Util;
using Android.Views;
using Android.Widget;
using FenleDor.Droid.Widgets;
using AToolbar = Android.Support.V7.Widget.Toolbar;

namespace FenleDor.Droid.Common
{
    internal static class Hacks
    {
        public static void EnsureConsistentStyle(this AToolbar toolbar)
        {
            var originalTitle = toolbar.Title;
            var title = originalTitle;
            // An empty title gets temporary text so there is a TextView with known text to search
            // for.
            if (string.IsNullOrEmpty(originalTitle)) title = toolbar.Title = "FenleDor";

            TextView titleTextView = null;

            Func<ViewGroup, bool> findTitleView = null;

            // Declared null first so the lambda can call itself; the first TextView whose text
            // equals the title wins, even one outside the title position.
            findTitleView = parent =>
            {
                for (var i = 0; i < parent.ChildCount; i++)
                {
                    var child = parent.GetChildAt(i);

                    var tv = child as TextView;
                    if (tv != null && tv.Text == title)
                    {
                        titleTextView = tv;

                        return true;
                    }

                    var vg = child as ViewGroup;
                    if (vg != null && findTitleView(vg)) return true;
                }

                return false;
            };
            if (findTitleView(toolbar))
            {
                titleTextView.SetRobotoTypeface(RobotoTypeface.Regular);
                titleTextView.SetTextSize(ComplexUnitType.Px, toolbar.Resources.GetDimensionPixelSize(Resource.Dimension.toolbar_title_text_size));
            }

            // Restores the original title, including an empty one, after the styling.
            toolbar.Title = originalTitle;
        }
    }
}
