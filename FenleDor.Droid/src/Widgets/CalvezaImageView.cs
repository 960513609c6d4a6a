/*
 * Shows an image loaded through an MvvmCross image helper, with the URL set from code or from the
 * layout's source-binding attribute. The constructor resolves the helper and subscribes to its
 * ImageChanged event. When a bitmap arrives, the handler fades it in on Jelly Bean and later,
 * animating image alpha from 0 to 255 over TransitionDuration milliseconds, and then displays it.
 * Disposing the view disposes the helper.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Cirrious.CrossCore.Platform;
using Cirrious.MvvmCross.Binding.Droid.ResourceHelpers;
using FenleDor.Droid.Common;

namespace FenleDor.Droid.Widgets
{
    [Register("fenledor.droid.widgets.CalvezaImageView")]
    public class CalvezaImageView : ImageView
    {
        private readonly IMvxImageHelper<Bitmap> _imageHelper;

        /// <summary>
        /// Fade length in milliseconds, passed to the animator; it is 300 unless changed.
        /// </summary>
        private int _transitionDuration = 300;

        protected CalvezaImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CalvezaImageView(Context context) : this(context, null)
        {
        }

        public CalvezaImageView(Context context, IAttributeSet attrs) :
            this(context, attrs, 0)
        {
        }

        public CalvezaImageView(Context context, IAttributeSet attrs, int defStyle) :
            base(context, attrs, defStyle)
        {
            // If no helper is registered, the field stays null, so ImageUrl reads null, writes to
            // it are ignored, and no image is ever delivered.
            if (!Mvx.TryResolve(out _imageHelper))
            {
                MvxTrace.Error("No IMvxImageHelper registered - you must provide an image helper before you can use a MvxImageView");
            }
            else
            {
                _imageHelper.ImageChanged += this.ImageHelperOnImageChanged;
            }

            // Scans the styled attributes for the source-binding attribute, so a URL given in
            // layout XML starts loading during construction.
            var typedArray = context.ObtainStyledAttributes(attrs, MvxAndroidBindingResource.Instance.ImageViewStylableGroupId);
            var n = typedArray.IndexCount;
            for (var i = 0; i < n; ++i)
            {
                var attr = typedArray.GetIndex(i);
                if (attr == MvxAndroidBindingResource.Instance.SourceBindId)
                {
                    this.ImageUrl = typedArray.GetString(attr);
                }
            }
            // The typed array must be recycled once it has been read.
            typedArray.Recycle();

            if (OS.CheckSystemVersion(BuildVersionCodes.JellyBean))
            {
                // Starts the view fully transparent so the first bitmap can fade in from 0. Older
                // versions skip this and the fade, and show images at once.
                ImageAlpha = 0;
            }
        }

        public int TransitionDuration
        {
            get { return _transitionDuration; }
            set { _transitionDuration = value; }
        }

        public string ImageUrl
        {
            get { return _imageHelper?.ImageUrl; }
            set
            {
                if (_imageHelper == null) return;

                _imageHelper.ImageUrl = value;
            }
        }

        public string DefaultImagePath
        {
            get { return _imageHelper.DefaultImagePath; }
            set { _imageHelper.DefaultImagePath = value; }
        }

        public string ErrorImagePath
        {
            get { return _imageHelper.ErrorImagePath; }
            set { _imageHelper.ErrorImagePath = value; }
        }
        
        protected virtual void ImageHelperOnImageChanged(object sender, MvxValueEventArgs<Bitmap> e)
        {
            Bitmap bitmap = e.Value;

            if (bitmap != null && OS.CheckSystemVersion(BuildVersionCodes.JellyBean))
            {
                // The animator sets the imageAlpha property by name on each frame, for example
                // from 0 to 255 over 300 ms by default.
                var animator = ObjectAnimator.OfInt(
                    this,
                    "imageAlpha",
                    new[] { 0, 255 }
                    );

                animator.SetDuration(this.TransitionDuration);
                animator.Start();
            }

            // A null bitmap skips the fade and clears the displayed image.
            SetImageBitmap(bitmap);
        }

        protected override void Dispose(bool disposing)
        {
            // The helper is released only when disposing is true.
            if (disposing)
            {
                _imageHelper?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
