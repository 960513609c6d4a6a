using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// Limits the size of the layout so that the toolbar is always over-scrolled.
    /// </summary>
    
    [Android.Runtime.Register("fenledor.droid.views.EntityViewContentLayout")]
    internal class EntityViewContentLayout : FrameLayout
    {
        /// <summary>
        /// Stays zero when the theme does not resolve actionBarSize, so the height limit then
        /// becomes the parent's measured height less the top padding.
        /// </summary>
        private readonly int _toolbarHeight;

        protected EntityViewContentLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {

        }

        public EntityViewContentLayout(Context context) : this(context, null)
        {
            
        }

        public EntityViewContentLayout(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {

        }

        public EntityViewContentLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            var tv = new TypedValue();
            if (context.Theme.ResolveAttribute(Resource.Attribute.actionBarSize, tv, true))
            {
                _toolbarHeight = TypedValue.ComplexToDimensionPixelSize(tv.Data, Resources.DisplayMetrics);
            }
        }

        /// <summary>
        /// Grows the content only when it is taller than the parent's space but shorter than the
        /// parent plus the toolbar. Example: parent 1000, toolbar 56, padding 0, content 1010 is
        /// measured as 1056 instead; content 1200 is left as measured.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            base.OnMeasure(widthMeasureSpec, heightMeasureSpec);

            var parent = (View)Parent;

            var contentHeight = MeasuredHeight - PaddingTop;
            var parentHeight = parent.MeasuredHeight - PaddingTop;
            var maxHeight = parentHeight + _toolbarHeight;

            if (parentHeight < contentHeight && contentHeight < maxHeight)
            {
                // Padding is added back because contentHeight was computed without it.
                SetMeasuredDimension(MeasuredWidth, maxHeight + PaddingTop);
            }
        }
    }
}
