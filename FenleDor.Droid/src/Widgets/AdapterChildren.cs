using System;
using System.Collections;
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Keeps a view group's children in step with an adapter: one child per item, rebuilt
    /// whenever the adapter's data changes. Used by the widgets that show every item at once.
    /// </summary>
    public class AdapterChildren
    {
        private readonly ViewGroup _owner;
        private readonly Action<View, int> _childAdded;
        private IMvxAdapterWithChangedEvent _adapter;

        /// <param name="childAdded">Runs for each child added, with its position.</param>
        public AdapterChildren(ViewGroup owner, Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter, Action<View, int> childAdded = null)
        {
            _owner = owner;
            _childAdded = childAdded;
            ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            Adapter = adapter;
        }

        public int ItemTemplateId { get; }

        /// <summary>
        /// A new adapter takes over the items and the item template of the old one.
        /// </summary>
        public IMvxAdapterWithChangedEvent Adapter
        {
            get => _adapter;
            set
            {
                var old = _adapter;

                if (old != null)
                {
                    old.DataSetChanged -= AdapterOnDataSetChanged;
                }

                _adapter = value;

                if (value != null)
                {
                    if (ItemTemplateId != 0)
                    {
                        value.ItemTemplateId = ItemTemplateId;
                    }

                    value.ItemsSource = old?.ItemsSource ?? value.ItemsSource;
                    value.DataSetChanged += AdapterOnDataSetChanged;
                }

                Refill();
            }
        }

        public IEnumerable ItemsSource
        {
            get => _adapter?.ItemsSource;
            set => _adapter.ItemsSource = value;
        }

        private void AdapterOnDataSetChanged(object sender, EventArgs e)
        {
            Refill();
        }

        private void Refill()
        {
            _owner.RemoveAllViews();

            for (var position = 0; _adapter != null && position < _adapter.Count; position++)
            {
                var child = _adapter.GetView(position, null, _owner);

                _owner.AddView(child);
                _childAdded?.Invoke(child, position);
            }
        }
    }
}
