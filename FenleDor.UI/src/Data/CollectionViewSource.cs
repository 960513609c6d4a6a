/*
 * Keeps a filtered, sorted ObservableCollection view over a source collection and updates it in
 * place where it can. The base class supplies Source, Filter, MatchFilter, EqualityComparer and
 * ResetThreshold. EnsureView compares the source with the view and passes the adds, removes and
 * replacements to PerformAddAndRemove. That method either applies them one by one at sorted
 * positions or, once the change count passes ResetThreshold, builds a new view. Edits to
 * SortDescriptions trigger ReSort, which moves items rather than recreating the view. Each change
 * to the current view, and each swap of the view itself, raises ViewChanged and a Count change
 * notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace FenleDor.UI.Data
{
    /// <summary>
    /// This class enables filtering and sorting on an observable collection.
    /// 
    /// Supports various equality comparers to control how the view item gets updated.
    /// </summary>
    public class CollectionViewSource<T> : CollectionViewSourceBase<T>, IEnumerable<T>, IEnumerable
    {
        /// <summary>
        /// Null only until Init runs; every constructor calls Init, which assigns an empty
        /// collection before the source is attached.
        /// </summary>
        private ObservableCollection<T> _view;

        /// <summary>
        /// Raised once per CollectionChanged of the current view and whenever a different view
        /// collection is assigned, so a batch of incremental edits raises it once per edit.
        /// </summary>
        public event EventHandler ViewChanged;

        public ICollection<SortDescription<T>> SortDescriptions
        {
            get { return this._sortDescriptions; }
        }

        public virtual ObservableCollection<T> View
        {
            get { return this._view; }
            private set { this.SetView(value); }
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old view to the new one, so edits to a
        /// replaced collection no longer raise ViewChanged. Init passes true, so constructing an
        /// instance raises no events.
        /// </summary>
        private void SetView(ObservableCollection<T> view, bool suppressEvents = false)
        {
            if (this._view != null)
            {
                this._view.CollectionChanged -= this.ViewOnCollectionChanged;
            }

            this._view = view;

            if (this._view != null)
            {
                this._view.CollectionChanged += this.ViewOnCollectionChanged;
            }

            if (suppressEvents)
            {
                return;
            }

            this.OnViewChanged();
            this.NotifyPropertyChanged(nameof(this.View));
        }

        private void ViewOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.OnViewChanged();
        }

        public override int Count
        {
            // Reports zero rather than throwing while the view is null.
            get { return this._view?.Count ?? 0; }
        }

        private void OnViewChanged()
        {
            this.ViewChanged?.Invoke(this, EventArgs.Empty);
            this.NotifyPropertyChanged(nameof(this.Count));
        }

        /// <summary>
        /// Backs SortDescriptions; its CollectionChanged drives ReSort only after Init has
        /// subscribed.
        /// </summary>
        private readonly ObservableCollection<SortDescription<T>> _sortDescriptions = new ObservableCollection<SortDescription<T>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionViewSource{T}" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        public CollectionViewSource(ObservableCollection<T> source)
        {
            this.Init(source);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionViewSource{T}"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="sortDescriptions">The sort descriptions.</param>
        public CollectionViewSource(ObservableCollection<T> source, params SortDescription<T>[] sortDescriptions)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (sortDescriptions == null) throw new ArgumentNullException(nameof(sortDescriptions));

            // Added before Init subscribes to the collection, so these additions do not call
            // ReSort while the view is still null.
            this.SortDescriptions.AddRange(sortDescriptions);
            this.Init(source);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionViewSource{T}"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="sortDescriptions">The sort descriptions.</param>
        public CollectionViewSource(ObservableCollection<T> source, Predicate<T> filter, params SortDescription<T>[] sortDescriptions)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (filter == null) throw new ArgumentNullException(nameof(filter));

            this.Filter = filter;
            this.SortDescriptions.AddRange(sortDescriptions);
            this.Init(source);
        }

        private void Init(ObservableCollection<T> source)
        {
            this.SetView(new ObservableCollection<T>(), true);
            this.Source = source;

            // Subscribed last, after the view exists, so later edits to SortDescriptions re-sort
            // the view.
            this._sortDescriptions.CollectionChanged += this.SortDescriptionsOnCollectionChanged;
        }

        /// <summary>
        /// Only refreshes the collection once, resulting in the best performance.
        /// </summary>
        public void SetFilterAndSort(Predicate<T> filter, params SortDescription<T>[] sortDescriptions)
        {
            // Unsubscribing first stops Clear and each added description from calling ReSort
            // against a partial set of descriptions; the handler is restored afterwards so later
            // edits re-sort again.
            this._sortDescriptions.CollectionChanged -= this.SortDescriptionsOnCollectionChanged;
            this._sortDescriptions.Clear();
            this._sortDescriptions.AddRange(sortDescriptions);
            this.Filter = filter;
            this._sortDescriptions.CollectionChanged += this.SortDescriptionsOnCollectionChanged;
        }

        private void SortDescriptionsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.ReSort();
        }

        protected override void EnsureView()
        {
            // In theory, this could have performance implications for large collections. In practice, it works well.

            if (this.Source == null)
            {
                this.View = new ObservableCollection<T>();
                return;
            }

            // Source items that pass the filter and have no equal in the view, compared with
            // EqualityComparer rather than by reference.
            var toAdd = this.Source.Where(this.MatchFilter).Where(item => !this.View.Contains(item, this.EqualityComparer)).ToList();

            // Items in the view that don't match the filter
            var toRemove = new List<T>();
            // Items in the view that need to be updated (or replaced by the passed equality comparer)
            var toReplace = new List<Tuple<T, T>>();

            // Each view item ends up in exactly one list: removed when it fails the filter or has
            // no equal in the source, otherwise paired with its first source equal for
            // replacement, even when that is the same instance.
            foreach (var itemInView in this._view)
            {
                if (!this.MatchFilter(itemInView))
                {
                    toRemove.Add(itemInView);
                    continue;
                }

                // View isn't replaced on update of source item, so need to detect changes, based on the ItemEqualityComparer.
                var matches = this.Source.Where(x => this.EqualityComparer.Equals(x, itemInView)).Take(1).ToList();

                // No match means no source item matched, so the view item is dropped.
                if (matches.Count == 0)
                {
                    // Equality comparer used may restrict to only equal reference types, but always want to update if not matched from source,
                    // even if reference type removed.
                    toRemove.Add(itemInView);
                    continue;
                }

                var updatedItem = matches[0];
                toReplace.Add(new Tuple<T, T>(itemInView, updatedItem));
            }

            this.PerformAddAndRemove(toAdd, toRemove, toReplace);
        }

        protected override void PerformAddAndRemove(IList<T> toAdd, IList<T> toRemove, IList<Tuple<T, T>> toReplace)
        {
            // Above ResetThreshold total changes, the edits go to a plain list that is sorted once
            // and installed as a new view, instead of raising one collection event per edit; if
            // ResetThreshold were 10, 8 adds plus 3 removes (11) would take this path.
            if (toAdd.Count + toRemove.Count + toReplace.Count > this.ResetThreshold)
            {
                var items = this._view.ToList();

                foreach (var item in toAdd)
                {
                    items.Add(item);
                }

                foreach (var item in toRemove)
                {
                    items.Remove(item);
                }

                foreach (var t in toReplace)
                {
                    // A replacement is a remove plus an add; the sort below puts the new item in
                    // position.
                    items.Remove(t.Item1);
                    items.Add(t.Item2);
                }

                items.Sort(this.SortComparison);

                // Goes through the View setter, so SetView moves the change subscription and
                // raises ViewChanged and a View property notification.
                this.View = items.ToObservableCollection();
            }
            else
            {
                // Below the threshold each edit is applied at its sorted position, so the view
                // stays ordered after every single change.
                foreach (var item in toAdd)
                {
                    this.AddSorted(item);
                }

                foreach (var item in toRemove)
                {
                    this.View.Remove(item);
                }

                foreach (var t in toReplace)
                {
                    this.ReplaceSorted(t.Item1, t.Item2);
                }
            }

            this.NotifyPropertyChanged(nameof(this.Count));
        }

        /// <summary>
        /// Reorders the existing view to match SortComparison by moving items, so bound consumers
        /// see moves rather than a new collection.
        /// </summary>
        public virtual void ReSort()
        {
            var items = this._view.ToList();
            var sortedItems = this._view.ToList();
            sortedItems.Sort(this.SortComparison);

            var itemsMoved = 0;

            // After step i, positions 0 to i hold sorted items, so each step moves at most one
            // item. Example: view [C, A, B], sorted [A, B, C]: i=0 moves A from 1 to 0 giving [A,
            // C, B], i=1 moves B from 2 to 1 giving [A, B, C], i=2 finds C in place; two moves.
            for (var sourceIndex = 0; sourceIndex < items.Count; sourceIndex++)
            {
                var sortedIndex = sourceIndex;
                var unsortedIndex = this._view.IndexOf(sortedItems[sourceIndex]);

                if (unsortedIndex == sortedIndex) continue;

                this._view.Move(unsortedIndex, sortedIndex);
                itemsMoved++;

                // Once moves exceed ResetThreshold the loop stops, and the partly moved view is
                // replaced below by the fully sorted list.
                if (itemsMoved > this.ResetThreshold)
                {
                    break;
                }
            }

            if (itemsMoved > this.ResetThreshold)
            {
                this.View = sortedItems.ToObservableCollection();
            }
        }

        protected Comparison<T> SortComparison
        {
            get
            {
                // Compares by each description in turn and returns the first non-zero result; with
                // no descriptions every pair compares equal.
                return (x, y) =>
                {
                    var order = 0;

                    foreach (var desc in this.SortDescriptions)
                    {
                        var xProperty = desc.Property(x);
                        var yProperty = desc.Property(y);

                        // Nulls are handled before CompareTo, which needs a non-null receiver; a
                        // null key counts as larger than any value, so it sorts last when
                        // ascending.
                        if (xProperty == null && yProperty == null)
                            order = 0;
                        else if (xProperty == null)
                            order = 1;
                        else if (yProperty == null)
                            order = -1;
                        else
                            order = desc.Property(x).CompareTo(desc.Property(y));

                        // Applied after the null handling, so in a descending description null
                        // keys come first.
                        if (desc.Order == SortOrder.Descending) order *= -1;

                        if (order != 0) return order;
                    }

                    return order;
                };
            }
        }
        
        /// <summary>
        /// Finds the insertion index by sorting a copy that includes the new item, then inserts
        /// into the live collection, which defaults to View. Example: [1, 3, 5] plus 4 sorts to [1,
        /// 3, 4, 5], so 4 is inserted at index 2.
        /// </summary>
        private int AddSorted(T item, IList<T> collection = null)
        {
            var items = (collection ?? this.View).ToList();
            items.Add(item);
            items.Sort(this.SortComparison);
            var index = items.IndexOf(item);
            (collection ?? this.View).Insert(index, item);
            return index;
        }
        
        private int ReplaceSorted(T toReplace, T item, IList<T> collection = null)
        {
            var items = (collection ?? this.View).ToList();
            items.Remove(toReplace);
            items.Add(item);
            items.Sort(this.SortComparison);

            var index = items.IndexOf(item);

            var currCollection = (collection ?? this.View);

            // The index comes from a copy without the old item, so it is valid in the live
            // collection once the old item is removed. When the new item lands where the old one
            // was, an indexed assignment gives one replace notification instead of a remove and an
            // insert.
            if (index == currCollection.IndexOf(toReplace))
            {
                currCollection[index] = item;
            }
            else
            {
                currCollection.Remove(toReplace);
                currCollection.Insert(index, item);
            }

            return index;
        }

        #region Generic Enumerator

        /// <summary>
        /// Enumerates the current filtered, sorted view, not the source.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return this.View.GetEnumerator();
        }

        #endregion

        #region Non Generic Enumerator

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
