/*
 * Flattens grouped items into one ListView row sequence. Each group adds a header row, then one
 * row per item, or a single lonely row when the group is empty. Assigning a non-null GroupedItems
 * rebuilds the row list and records which row indices are headers and which are lonely rows. Those
 * two sets drive the conversions between row positions and plain item indices that click handlers
 * use. Each row is drawn by an MvvmCross list item view inflated from one of three template ids,
 * and a recycled view is reused when its template matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Base;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;

namespace FenleDor.Droid.Views.Wizards {

    public class GroupedAdapter<T> : BaseAdapter<T> where T : class {
        private readonly Context _context;
        private readonly IMvxAndroidBindingContext _bindingContext;

        /// <summary>
        /// One entry per displayed row, in display order; it stays null until GroupedItems first
        /// gets a non-null value, so Count is zero until then.
        /// </summary>
        private IList<ItemView> _items;
        private IEnumerable<IGrouping<string, T>> _groupedItems;

        /// <summary>
        /// Row indices of header rows and of lonely rows, both rebuilt on every non-null assignment
        /// of GroupedItems.
        /// </summary>
        private readonly HashSet<int> _groupHeaderPositions;
        private readonly HashSet<int> _emptyGroupPositions;

        public IEnumerable<IGrouping<string, T>> GroupedItems {
            get { return _groupedItems; }
            set {
                if (value != null) {
                    _items = new List<ItemView>();
                    _groupHeaderPositions.Clear();
                    _emptyGroupPositions.Clear();

                    // position tracks the _items index of the row being added. Example: groups A
                    // (2 items), B (empty) and C (1 item) give headers at 0, 3 and 5, a lonely row
                    // at 4, and items at 1, 2 and 6.
                    var position = 0;

                    foreach (var group in value) {
                        _items.Add(new ItemView(ItemViewType.Header, group.Key));
                        _groupHeaderPositions.Add(position);

                        foreach (var item in group) {
                            _items.Add(new ItemView(ItemViewType.Item, item));
                            position++;
                        }

                        // Checked after the item loop, so the lonely row directly follows its
                        // header; position moves from the header index to the lonely row's index
                        // before being recorded.
                        if (!group.Any()) {
                            // The lonely row holds the resolver's result for the group key, or the
                            // key itself; GetView casts this to string, so the resolver is
                            // expected to return a string.
                            _items.Add(new ItemView(ItemViewType.Lonely, ResolveLonelyViewDataContext != null
                                ? ResolveLonelyViewDataContext(group.Key)
                                : group.Key));

                            position++;
                            _emptyGroupPositions.Add(position);
                        }

                        // Counts the header row, so the next header records its own row.
                        position++;
                    }
                }

                _groupedItems = value;
                // Makes the attached ListView rebuild all of its rows from the new list.
                NotifyDataSetInvalidated();
            }
        }

        public Func<string, object> ResolveLonelyViewDataContext { get; set; }

        public int HeaderTemplateId { get; set; }
        public int LonelyTemplateId { get; set; }
        public int ItemTemplateId { get; set; }

        public int[] GroupHeaderPositions => _groupHeaderPositions.ToArray();
        public int[] EmptyGroupPositions => _emptyGroupPositions.ToArray();


        public GroupedAdapter(Context context, IMvxAndroidBindingContext bindingContext) {
            _context = context;
            _bindingContext = bindingContext;
            _groupHeaderPositions = new HashSet<int>();
            _emptyGroupPositions = new HashSet<int>();
        }

        /// <summary>
        /// Flat position doesn't include group headers or empty message views
        /// as these aren't part of the source, and this can be used
        /// in conjuction with ListView.Click and similar events
        /// which use the source positions.
        /// </summary>
        public int GetFlatPositionOf(T item) {
            // j counts only the item rows seen so far, so it ends as the item's index among items
            // alone. == on a class-constrained T is reference equality, and -1 means the item is
            // not shown.
            var j = 0;

            for (var i = 0; i < Count; i++) {
                if (GroupHeaderPositions.Contains(i) || EmptyGroupPositions.Contains(i)) continue;

                if (this[i] == item)
                    return j;
                j++;
            }

            return -1;
        }

        /// <summary>
        /// From the 'Item' position, being the position it would
        /// be if headers and lonely views weren't included.
        /// </summary>
        public int ItemPositionToFlatPosition(int i) {
            // Subtracts the header and lonely rows that come before row i. With the rows above,
            // row 6 has headers 0, 3 and 5 and lonely row 4 before it, so 6 - 4 = 2, the third
            // item.
            return
                i - (
                    GroupHeaderPositions.Count(x => x < i)
                    + EmptyGroupPositions.Count(x => x < i)
                );
        }

        /// <summary>
        /// Rows are read through the typed indexer instead. Header and lonely rows hold strings, so
        /// the indexer returns null for them unless T can hold a string.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) => null;
        public override T this[int position] => _items[position].DataContext as T;
        public override long GetItemId(int position) => position;

        /// <summary>
        /// The values double as Android view type ids, which must lie in 0 to ViewTypeCount - 1, so
        /// they stay 0, 1 and 2 to match the count of three.
        /// </summary>
        private enum ItemViewType {
            Header = 0,
            Item = 1,
            Lonely = 2
        }

        /// <summary>
        /// Pairs a row's kind with what its template binds to: the group key for a header, the
        /// source item for an item row, or the lonely text.
        /// </summary>
        private class ItemView {
            public ItemViewType Type { get; private set; }
            public object DataContext { get; private set; }

            public ItemView(ItemViewType type, object dataContext) {
                Type = type;
                DataContext = dataContext;
            }
        }

        public override int ViewTypeCount => 3;
        public override int GetItemViewType(int position) => (int)_items[position].Type;

        public override View GetView(int position, View convertView, ViewGroup parent) {
            var item = _items[position];

            switch (item.Type) {
                case ItemViewType.Header:
                    return GetHeaderView((string)item.DataContext, convertView, parent);
                case ItemViewType.Item:
                    return GetItemView(position, (T)item.DataContext, convertView, parent);
                case ItemViewType.Lonely:
                    return GetLonelyView((string)item.DataContext, convertView, parent);
            }

            return null;
        }

        protected virtual View GetHeaderView(string header, View convertView, ViewGroup parent) {
            // A recycled view is reused only if its tag is an MvvmCross list item view built from
            // the header template, and reuse only swaps its data context. Otherwise a new view is
            // inflated.
            if (!(convertView?.Tag is IMvxListItemView view) || view.TemplateId != HeaderTemplateId) {
                view = new MvxListItemView(_context, _bindingContext.LayoutInflaterHolder, header, parent, HeaderTemplateId);
            }
            else {
                ((IMvxDataConsumer)view).DataContext = header;
            }

            // Stop the ListView from drawing the divider over the View,
            // being a dodgy fix but does the job.
            view.Content.Clickable = true;
            return view.Content;
        }

        protected virtual View GetLonelyView(string lonelyText, View convertView, ViewGroup parent) {
            if (!(convertView?.Tag is IMvxListItemView view) || view.TemplateId != LonelyTemplateId) {
                view = new MvxListItemView(_context, _bindingContext.LayoutInflaterHolder, lonelyText, parent, LonelyTemplateId);
            }
            else {
                ((IMvxDataConsumer)view).DataContext = lonelyText;
            }

            // Stop the ListView from drawing the divider over the View,
            // being a dodgy fix but does the job.
            view.Content.Clickable = true;
            return view.Content;
        }

        protected virtual View GetItemView(int position, T item, View convertView, ViewGroup parent) {
            // Same reuse rule as header rows, keyed on ItemTemplateId, binding the row to the
            // source item.
            if (!(convertView?.Tag is IMvxListItemView view) || view.TemplateId != ItemTemplateId) {
                view = new MvxListItemView(_context, _bindingContext.LayoutInflaterHolder, item, parent, ItemTemplateId);
            }
            else {
                ((IMvxDataConsumer)view).DataContext = item;
            }

            return view.Content;
        }

        public override int Count => _items?.Count ?? 0;
    }
}
