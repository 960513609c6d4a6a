/*
 * Gives a recycler row its own binding context and re-raises clicks on its view with the holder
 * itself as sender, so a click handler can read the clicked row's item from DataContext.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A recycler row with its own binding context; the row's item is its data context.
    /// </summary>
    public class MvxRecyclerViewHolder : RecyclerView.ViewHolder, IMvxBindingContextOwner
    {
        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext bindingContext) : base(itemView)
        {
            BindingContext = bindingContext;
            // The sender is this holder rather than the clicked view, which lets click handlers
            // cast it to MvxRecyclerViewHolder.
            itemView.Click += (s, e) => Click?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler Click;

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            // Each time a row is reused for another position, the adapter's bind step sets this to
            // the new item.
            set => BindingContext.DataContext = value;
        }
    }
}
