/*
 * Stacks agenda entry views vertically. OnMeasure and OnLayout walk the children in the same order
 * and apply the same spacing rule, so the measured height matches the placed positions. Between
 * neighbours it inserts the larger of their two MinimumSpacing values, read from the
 * AgendaEntryListItemView stored in each child's Tag, so every child must carry one. Drawing order
 * is reversed, so earlier entries paint over later ones.
 */
using Java.Lang;
using MvvmCross.Platforms.Android.Binding.Views;
using System;
using Android.Util;
using Android.Widget;
using FenleDor.Droid.Widgets;
using Android.Views;

namespace FenleDor.Droid.Fragments
{
    [Android.Runtime.Preserve(AllMembers = true)]
    [Android.Runtime.Register("fenledor.droid.fragments.AgendaListView")]
    public class AgendaListView : StaticListView
    {
        protected AgendaListView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public AgendaListView(Android.Content.Context context, IAttributeSet attrs)
            : this(context, attrs, new AgendaEntryAdapter(context))
        {

        }

        public AgendaListView(
                Android.Content.Context context,
                IAttributeSet attrs,
                AgendaEntryAdapter adapter
        ) : base(
                context,
                attrs,
                adapter
        )
        {
            // Needed so that GetChildDrawingOrder below is consulted at all.
            ChildrenDrawingOrderEnabled = true;
        }

        protected override int GetChildDrawingOrder(int childCount, int i)
        {
            // Reverses the order: with 3 children, draw step 0 draws child 2 and step 2 draws
            // child 0, so the first entry is drawn last and sits on top where views overlap.
            return childCount - i - 1;
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int availableWidth = MeasureSpec.GetSize(widthMeasureSpec);

            int widthUsed = 0;
            int childTop = 0;

            View previousChild = null;

            for (int i = 0; i < ChildCount; i++)
            {
                View child = GetChildAt(i);

                if (previousChild != null)
                {
                    // The gap between neighbours is the larger of the two minima, not their sum:
                    // minima of 8 and 12 give 12.
                    childTop += System.Math.Max(((AgendaEntryListItemView)previousChild.Tag).MinimumSpacing, ((AgendaEntryListItemView)child.Tag).MinimumSpacing);
                }

                var lp = (ViewGroup.MarginLayoutParams)child.LayoutParameters;

                // Measure child
                MeasureChildWithMargins(child, widthMeasureSpec, widthUsed, heightMeasureSpec, childTop);

                childTop += child.MeasuredHeight + lp.TopMargin + lp.BottomMargin;

                previousChild = child;
            }

            // childTop began at 0, so both vertical paddings are added here. The height is the sum
            // of children, margins and spacings, and ignores heightMeasureSpec.
            var myHeight = childTop + PaddingTop + PaddingBottom;

            SetMeasuredDimension(availableWidth, myHeight);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int childTop = PaddingTop;

            View previousChild = null;

            for (int i = 0; i < ChildCount; i++)
            {
                View child = GetChildAt(i);

                if (previousChild != null)
                {
                    childTop += System.Math.Max(((AgendaEntryListItemView)previousChild.Tag).MinimumSpacing, ((AgendaEntryListItemView)child.Tag).MinimumSpacing);
                }

                // Get margin params
                var lp = (ViewGroup.MarginLayoutParams)child.LayoutParameters;

                int marginLeft = lp.LeftMargin;

                int childTopWithMargin = childTop + lp.TopMargin;

                int childRight = marginLeft + child.MeasuredWidth;
                int childBottom = childTopWithMargin + child.MeasuredHeight;

                child.Layout(marginLeft, childTopWithMargin, childRight, childBottom);

                // The next child's top starts below this one's bottom margin, which matches the
                // height added per child in OnMeasure.
                childTop = childBottom + lp.BottomMargin;
                previousChild = child;
            }
        }
    }
}
