using System;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// One page of an <see cref="MvxViewPager"/>: a frame with its own binding context whose data
    /// context is the page's item, filled from the item template when one is given.
    /// </summary>
    public class MvxViewPagerItem : FrameLayout, IMvxBindingContextOwner
    {
        protected MvxViewPagerItem(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxViewPagerItem(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext) : base(context)
        {
            AndroidBindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
        }

        public MvxViewPagerItem(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, int templateId)
            : this(context, layoutInflaterHolder, dataContext)
        {
            AndroidBindingContext.BindingInflate(templateId, this);
        }

        public IMvxAndroidBindingContext AndroidBindingContext { get; }

        public IMvxBindingContext BindingContext
        {
            get => AndroidBindingContext;
            set => throw new NotSupportedException("The binding context of a pager item is fixed.");
        }

        public object DataContext
        {
            get => AndroidBindingContext.DataContext;
            set => AndroidBindingContext.DataContext = value;
        }

        /// <summary>
        /// Runs when the page becomes the current page.
        /// </summary>
        public virtual void OnSelected()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                AndroidBindingContext?.ClearAllBindings();
            }

            base.Dispose(disposing);
        }
    }
}
