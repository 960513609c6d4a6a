/*
 * Sizes a LinearLayout inside a ScrollView to at least the scroll view's width or height along its
 * orientation, so short content fills the viewport. Any other parent makes both minimum-size
 * getters throw.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace FenleDor.Droid.Widgets
{
	[Register("fenledor.droid.widgets.ScrollViewStretchLayout")]
	public class ScrollViewStretchLayout : LinearLayout
	{
		protected override int SuggestedMinimumWidth
		{
			get
			{
				var parent = Parent as ScrollView;

				if (parent == null)
				{
					throw new NotSupportedException("ScrollViewStretchLayout can only be used as the child of a ScrollView");
				}

				// Only the axis matching the orientation is stretched: a horizontal layout in a
				// 480-pixel-wide ScrollView reports a minimum width of 480, while its minimum
				// height keeps the base value.
				if (this.Orientation == Orientation.Horizontal)
				{
					return parent.Width;
				}

				return base.SuggestedMinimumWidth;
			}
		}

		protected override int SuggestedMinimumHeight
		{
			get
			{
				var parent = Parent as ScrollView;

				if (parent == null)
				{
					throw new NotSupportedException("ScrollViewStretchLayout can only be used as the child of a ScrollView");
				}

				if (this.Orientation == Orientation.Vertical)
				{
					return parent.Height;
				}

				return base.SuggestedMinimumHeight;
			}
		}

		protected ScrollViewStretchLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public ScrollViewStretchLayout(Context context) : base(context) { }

		public ScrollViewStretchLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public ScrollViewStretchLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
	}
}
