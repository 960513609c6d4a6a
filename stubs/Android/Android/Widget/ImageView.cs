// Stands in for Android.Widget.ImageView (Mono.Android): keeps the image it was given.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Drawable Drawable { get; private set; }

        public Matrix ImageMatrix { get; set; }

        /// <summary>
        /// Starts as Matrix here, unlike Android, whose default scale type is FitCenter.
        /// </summary>
        public ScaleType Scale { get; private set; }

        public virtual void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        /// <summary>
        /// The bitmap is dropped here for an empty ColorDrawable; Android wraps it in a
        /// BitmapDrawable.
        /// </summary>
        public virtual void SetImageBitmap(Bitmap bm) => Drawable = new ColorDrawable();

        public void SetScaleType(ScaleType scaleType) => Scale = scaleType;

        public enum ScaleType
        {
            Matrix,
            FitXy,
            FitStart,
            FitCenter,
            FitEnd,
            Center,
            CenterCrop,
            CenterInside
        }
    }
}
