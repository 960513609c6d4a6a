using MvvmCross.Platforms.Android.Binding.Views;
using System;
using System.Collections;
using System.Windows.Input;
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
            ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            Adapter = new MvxRecyclerAdapter(MvxBindingContextStackRegistration<IMvxAndroidBindingContext>.Current);
        }

        public int ItemTemplateId { get; }

        public MvxRecyclerAdapter Adapter
        {
            get => (MvxRecyclerAdapter)GetAdapter();
            set
            {
                var old = Adapter;

                if (old != null)
                {
                    old.OnItemClick -= AdapterOnItemClick;
                }

                if (ItemTemplateId != 0)
                {
                    value.ItemTemplateId = ItemTemplateId;
                }

                value.ItemsSource = old?.ItemsSource;

                value.OnItemClick += AdapterOnItemClick;

                SetAdapter(value);
            }
        }

        /// <summary>
        /// Runs with the item of the row that was clicked.
        /// </summary>
        public ICommand ItemClick { get; set; }

        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        private void AdapterOnItemClick(object sender, EventArgs e)
        {
            var item = ((MvxRecyclerViewHolder)sender).DataContext;

            if (ItemClick?.CanExecute(item) == true)
            {
                ItemClick.Execute(item);
            }
        }
    }
}
