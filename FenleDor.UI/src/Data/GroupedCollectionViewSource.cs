using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FenleDor.Data;
using FenleDor.ObjectModel;

namespace FenleDor.UI.Data
{
    // Do not currently support IEnumerable so we do not have to invent and track a current item.

    /// <summary>
    /// This class enables filtering, sorting and grouping on an observable collection.
    /// 
    /// Supports various equality comparers to control how the view item gets updated.
    /// </summary>
    public class GroupedCollectionViewSource<TKey, TItem> : CollectionViewSourceBase<TItem> where TKey : IComparable
    {
        private ObservableCollection<Grouping<TKey, TItem>> _view = new ObservableCollection<Grouping<TKey, TItem>>();
        private Func<TItem, Grouping<TKey, TItem>> _grouping;
        private SortOrder _sortOrder;

        public Func<TItem, Grouping<TKey, TItem>> Grouping
        {
            get { return this._grouping; }
            set
            {
                // The view is refreshed only when the delegate changes, but the property change is
                // raised on every set.
                if (this._grouping != value)
                {
                    this._grouping = value;
                    this.EnsureView();
                }

                this.NotifyPropertyChanged(nameof(this.Grouping));
            }
        }

        public SortOrder SortOrder
        {
            get { return this._sortOrder; }
            set
            {
                if (this._sortOrder == value) return;
                this._sortOrder = value;
                this.NotifyPropertyChanged(nameof(this.SortOrder));
                this.ReSort();
            }
        }

        public virtual ObservableCollection<Grouping<TKey, TItem>> View
        {
            get { return this._view; }
            private set
            {
                this._view = value;
                this.NotifyPropertyChanged(nameof(this.View));
            }
        }

        public override int Count
        {
            // Item total across all groups, not the number of groups.
            get { return this._view?.Sum(x => x.Count()) ?? 0; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedCollectionViewSource{TKey, TItem}" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="grouping">The function to derive the grouping from a specified item.</param>
        public GroupedCollectionViewSource(ObservableCollection<TItem> source,
            Func<TItem, Grouping<TKey, TItem>> grouping)
        {
            this.Init(source, grouping);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedCollectionViewSource{TKey, TItem}" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="grouping">The function to derive the grouping from a specified item.</param>
        /// <param name="filter">The filter.</param>
        public GroupedCollectionViewSource(ObservableCollection<TItem> source,
            Func<TItem, Grouping<TKey, TItem>> grouping, Predicate<TItem> filter)
        {
            if (filter == null) throw new ArgumentNullException(nameof(filter));

            this.Filter = filter;
            this.Init(source, grouping);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedCollectionViewSource{TKey, TItem}" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="grouping">The function to derive the grouping from a specified item.</param>
        /// <param name="sortOrder">The order / direction of the sort based on the key.</param>
        public GroupedCollectionViewSource(ObservableCollection<TItem> source,
            Func<TItem, Grouping<TKey, TItem>> grouping, SortOrder sortOrder)
        {
            this._sortOrder = sortOrder;
            this.Init(source, grouping);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedCollectionViewSource{TKey, TItem}" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="grouping">The function to derive the grouping from a specified item.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="sortOrder">The order / direction of the sort based on the key.</param>
        public GroupedCollectionViewSource(ObservableCollection<TItem> source,
            Func<TItem, Grouping<TKey, TItem>> grouping, Predicate<TItem> filter, SortOrder sortOrder)
        {
            if (filter == null) throw new ArgumentNullException(nameof(filter));

            this.Filter = filter;
            this._sortOrder = sortOrder;
            this.Init(source, grouping);
        }

        private void Init(ObservableCollection<TItem> source, Func<TItem, Grouping<TKey, TItem>> grouping)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (grouping == null) throw new ArgumentNullException(nameof(grouping));

            // Stored before Source is assigned, because assigning Source calls EnsureView, which
            // needs the grouping function.
            this._grouping = grouping;

            this.Source = source;
        }

        /// <summary>
        /// Only refreshes the collection once, resulting in the best performance.
        /// </summary>
        public void SetFilterAndSort(Predicate<TItem> filter, SortOrder sortOrder)
        {
            // Set before Filter, so a rebuild of the view applies the new order at once; groups
            // that stay in place are then moved by ReSort.
            var sortOrderChanged = this._sortOrder != sortOrder;
            this._sortOrder = sortOrder;

            this.Filter = filter;

            if (sortOrderChanged)
            {
                this.NotifyPropertyChanged(nameof(this.SortOrder));
                this.ReSort();
            }
        }

        protected override void EnsureView()
        {
            // In theory, this could have performance implications for large collections. In practice, it works well.

            if (this.Source == null)
            {
                this.View = new ObservableCollection<Grouping<TKey, TItem>>();
                return;
            }

            // Deferred query over the current groups, enumerated again on every use; it is fully
            // enumerated before any group is changed.
            var viewItems = this.View.SelectMany(x => x);

            var toAdd = this.Source.Where(this.MatchFilter).Where(item => !viewItems.Contains(item, this.EqualityComparer)).ToList();

            // Items in the view that don't match the filter
            var toRemove = new List<TItem>();
            // Items in the view that need to be updated (or replaced by the passed equality comparer)
            var toReplace = new List<Tuple<TItem, TItem>>();

            foreach (var itemInView in viewItems)
            {
                if (!this.MatchFilter(itemInView))
                {
                    toRemove.Add(itemInView);
                    continue;
                }

                // View isn't replaced on update of source item, so need to detect changes, based on the ItemEqualityComparer.
                var updatedItem = this.Source.FirstOrDefault(x => this.EqualityComparer.Equals(x, itemInView));

                if (updatedItem == null)
                {
                    // Equality comparer used may restrict to only equal reference types, but always want to update if not matched from source,
                    // even if reference type removed.
                    toRemove.Add(itemInView);
                    continue;
                }
                
                toReplace.Add(new Tuple<TItem, TItem>(itemInView, updatedItem));
            }

            this.PerformAddAndRemove(toAdd, toRemove, toReplace);
        }

        protected override void PerformAddAndRemove(IList<TItem> toAdd, IList<TItem> toRemove, IList<Tuple<TItem, TItem>> toReplace)
        {
            // We reset if there are no items in the current view as it means that the object hasn't yet been initialised.
            if (this.View.Count == 0 || (toAdd.Count + toRemove.Count + toReplace.Count) > this.ResetThreshold)
            {
                var groupings = this.View.ToList();

                foreach (var item in toAdd)
                {
                    this.AddToGrouping(item, groupings);
                }

                foreach (var item in toRemove)
                {
                    this.RemoveFromGrouping(item, groupings);
                }

                foreach (var t in toReplace)
                {
                    // The old item is removed before the replacement is added, as below, so an
                    // item that is its own replacement is not removed with its copy.
                    this.RemoveFromGrouping(t.Item1, groupings);
                    this.AddToGrouping(t.Item2, groupings);
                }

                // The groups are already in order because AddToGrouping inserts in sorted
                // position; this sort is a final pass before the swap.
                groupings.Sort(this.SortComparison);

                this.View = groupings.ToObservableCollection();
            }
            else
            {
                var addedNewGrouping = false;
                foreach (var item in toAdd)
                {
                    // The call is placed before the || so that short-circuiting never skips it.
                    addedNewGrouping = this.AddToGrouping(item) || addedNewGrouping;
                }

                var removedAnyGroupings = false;
                foreach (var item in toRemove)
                {
                    removedAnyGroupings = this.RemoveFromGrouping(item) || removedAnyGroupings;
                }

                var updatedAnyGroupings = false;
                foreach (var t in toReplace)
                {
                    // Here the removal comes first, so a group that becomes empty is dropped and
                    // may be created again for the new item.
                    updatedAnyGroupings = this.RemoveFromGrouping(t.Item1) || updatedAnyGroupings;
                    updatedAnyGroupings = this.AddToGrouping(t.Item2) || updatedAnyGroupings;
                }

                // If any existing groupings have changed through AddToGrouping/RemoveFromGrouping, need to notify that the view has changed
                if (addedNewGrouping || removedAnyGroupings || updatedAnyGroupings)
                {
                    this.NotifyPropertyChanged(nameof(this.View));
                }
            }
        
            this.NotifyPropertyChanged(nameof(this.Count));
        }

        /// <summary>
        /// Moves one changed item into the group it belongs in now, or leaves it out if it no
        /// longer passes the filter, without rescanning the source.
        /// </summary>
        public void NotifyItemChanged(TItem item)
        {
            Check.NotNull(item, nameof(item));

            var anyGroupingsChanged = this.RemoveFromGrouping(item);

            if (this.MatchFilter(item))
            {
                anyGroupingsChanged = this.AddToGrouping(item) || anyGroupingsChanged;
            }

            if (anyGroupingsChanged)
            {
                this.NotifyPropertyChanged(nameof(this.View));
            }
        }

        public void ReSort()
        {
            var groupings = this.View.ToList();
            groupings.Sort(this.SortComparison);

            var itemsMoved = 0;

            foreach (var grouping in groupings)
            {
                // Compares positions of the same group instance in the sorted copy and in the live
                // view, then moves it with a Remove and an Insert.
                var sortedIndex = groupings.IndexOf(grouping);
                var unsortedIndex = this._view.IndexOf(grouping);

                if (sortedIndex == unsortedIndex) continue;

                this._view.Remove(grouping);
                this._view.Insert(sortedIndex, grouping);
                
                itemsMoved++;

                if (itemsMoved > this.ResetThreshold)
                {
                    break;
                }
            }

            if (itemsMoved > this.ResetThreshold)
            {
                this.View = groupings.ToObservableCollection();
            }
        }

        private Comparison<Grouping<TKey, TItem>> SortComparison
        {
            get
            {
                return (x, y) =>
                {
                    // Groups are ordered by key only; items inside a group are ordered by the
                    // group's own AddItem.
                    var result = x.Key.CompareTo(y.Key);

                    if (this.SortOrder == SortOrder.Descending) result *= -1;

                    return result;
                };
            }
        }

        /// <summary>
        /// Adds an item to the view.
        /// </summary>
        /// <returns><c>true</c> if the item was added to an existing grouping, <c>false</c> if a new grouping was added.</returns>
        private bool AddToGrouping(TItem item, IList<Grouping<TKey, TItem>> collection = null)
        {
            // The delegate builds a new group for every item; that group is kept only when no
            // group with the same key exists yet.
            var grouping = this.Grouping(item);

            // SingleOrDefault throws if two groups share a key, so keys must stay unique within
            // the view.
            var matchingGrouping = (collection ?? this.View).SingleOrDefault(x => x.Key.Equals(grouping.Key));

            if (matchingGrouping == null)
            {
                grouping.AddItem(item);

                var groupings = (collection ?? this.View).ToList();
                groupings.Add(grouping);
                groupings.Sort(this.SortComparison);

                (collection ?? this.View).Insert(groupings.IndexOf(grouping), grouping);

                return false;
            }

            matchingGrouping.AddItem(item);

            return true;
        }

        /// <summary>
        /// Removes an item from the view.
        /// </summary>
        /// <returns><c>true</c> if the item was removed from a grouping that remains in the view, <c>false</c> otherwise.</returns>
        private bool RemoveFromGrouping(TItem item, IList<Grouping<TKey, TItem>> collection = null)
        {
            // A group is matched with EqualityComparer, but items are removed only by reference,
            // so an equal but distinct instance stays in place. Returns at the first group that is
            // not empty afterwards, leaving any later matches untouched.
            foreach (var grouping in (collection ?? this.View).Where(x => x.Items.Contains(item, this.EqualityComparer)).ToList())
            {
                grouping.Items.RemoveAll(x => ReferenceEquals(item, x));

                // Empty groups are dropped from the view so no blank headers remain.
                if (grouping.Items.Count == 0)
                {
                    (collection ?? this.View).Remove(grouping);
                }
                else
                {
                    return true;
                }
            }

            return false;
        }
    }
}
