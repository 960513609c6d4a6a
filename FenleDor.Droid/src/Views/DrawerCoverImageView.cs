/*
 * Shows the drawer cover image scaled to the view's width. When the scaled image is taller than
 * the view, it is shifted up so its bottom edge stays visible.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Cirrious.CrossCore.Core;
using FenleDor.Droid.Widgets;
using Android.Util;
using Android.Runtime;
using Android.Graphics;
using System;

namespace FenleDor.Droid.Views
{
	[Register("fenledor.droid.views.DrawerCoverImageView")]
	internal class DrawerCoverImageView : CalvezaImageView
	{
		private Bitmap _bitmap;

		protected DrawerCoverImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public DrawerCoverImageView(Context context) : this(context, null)
		{
		}

		public DrawerCoverImageView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
		{
		}

		public DrawerCoverImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			SetScaleType(ScaleType.Matrix);
		}

		protected override void ImageHelperOnImageChanged(object sender, MvxValueEventArgs<Bitmap> e)
		{
			_bitmap = e.Value;
			if (_bitmap != null)
			{
				SetImageMatrix(_bitmap);
			}
			base.ImageHelperOnImageChanged(sender, e);
		}

		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
			// The matrix is recomputed after each measure pass because it depends on the measured
			// size.
			if (_bitmap != null)
			{
				SetImageMatrix(_bitmap);
			}
		}

		private void SetImageMatrix(Bitmap bitmap)
		{
			// Before measuring, the size is zero, so nothing is applied until OnMeasure runs.
			if (this.MeasuredWidth == 0 || this.MeasuredHeight == 0) return;

			Matrix matrix = new Matrix();

			float scale = (float)this.MeasuredWidth / bitmap.Width;

			matrix.SetScale(scale, scale);

			float scaledBitmapHeight = bitmap.Height * scale;

			if (scaledBitmapHeight > this.MeasuredHeight)
			{
				// For example, a 600×800 bitmap in a 300×200 view scales by 0.5 to 300×400 and
				// moves up 200, which shows its bottom half.
				matrix.PostTranslate(0, this.MeasuredHeight - scaledBitmapHeight);
			}

			ImageMatrix = matrix;
		}
	}
}
