using System;
using System.Collections;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Feeds a recycler view from a bound list: each row is bind-inflated from the item template
    /// and takes its item as data context. Changes of an observable list are followed.
    /// </summary>
    public class MvxRecyclerAdapter : RecyclerView.Adapter
    {
        private readonly BoundItems _items;

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext;
            _items = new BoundItems(NotifyAndRaiseDataSetChanged);
        }

        protected IMvxAndroidBindingContext BindingContext { get; }

        public int ItemTemplateId { get; set; }

        /// <summary>
        /// Raised after the rows were told that the items changed.
        /// </summary>
        public event EventHandler DataSetChanged;

        /// <summary>
        /// Raised when a row is clicked; the sender is the row's <see cref="MvxRecyclerViewHolder"/>.
        /// </summary>
        public event EventHandler OnItemClick;

        public IEnumerable ItemsSource
        {
            get => _items.Source;
            set => _items.Source = value;
        }

        public override int ItemCount => _items.Count;

        public virtual object GetItem(int position)
        {
            return _items[position];
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
            var holder = new MvxRecyclerViewHolder(itemBindingContext.BindingInflate(ItemTemplateId, parent, false), itemBindingContext);

            holder.Click += (s, e) => OnItemClick?.Invoke(s, e);

            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((MvxRecyclerViewHolder)holder).DataContext = GetItem(position);
        }

        private void NotifyAndRaiseDataSetChanged()
        {
            NotifyDataSetChanged();
            DataSetChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
