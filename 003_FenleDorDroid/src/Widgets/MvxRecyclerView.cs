using System;
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A recycler view bound like a list: ItemsSource and the MvxItemTemplate attribute go to its
    /// <see cref="MvxRecyclerAdapter"/>. It starts with a plain adapter on the binding context
    /// being inflated; a screen may set its own adapter, which takes over the items.
    /// </summary>
    [Register("fenledor.droid.widgets.MvxRecyclerView")]
    public class MvxRecyclerView : RecyclerView
    {
        protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ItemTemplateId = ItemTemplateReader.Read(context, attrs);
            Adapter = new MvxRecyclerAdapter(MvxBindingContextStackRegistration<IMvxAndroidBindingContext>.Current);
        }

        public int ItemTemplateId { get; }

        public MvxRecyclerAdapter Adapter
        {
            get => (MvxRecyclerAdapter)GetAdapter();
            set
            {
                var old = Adapter;

                if (ItemTemplateId != 0)
                {
                    value.ItemTemplateId = ItemTemplateId;
                }

                value.ItemsSource = old?.ItemsSource;

                SetAdapter(value);
            }
        }

        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }
    }
}
