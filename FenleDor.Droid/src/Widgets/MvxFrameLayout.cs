using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A frame with one child per item of its adapter; the adapter positions the children through
    /// their layout parameters.
    /// </summary>
    [Register("fenledor.droid.widgets.MvxFrameLayout")]
    public class MvxFrameLayout : FrameLayout
    {
        private readonly AdapterChildren _children;

        protected MvxFrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxFrameLayout(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter) : base(context, attrs)
        {
            _children = new AdapterChildren(this, context, attrs, adapter);
        }

        public IEnumerable ItemsSource
        {
            get => _children.ItemsSource;
            set => _children.ItemsSource = value;
        }
    }
}
