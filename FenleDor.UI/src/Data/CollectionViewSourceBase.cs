using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace FenleDor.UI.Data
{
    /// <summary>
    /// Keeps a view of a source collection in step with it: any change of the source, the filter
    /// or a call of NotifyItemsSourceChanged makes the subclass work out the view again.
    /// </summary>
    public abstract class CollectionViewSourceBase<T> : INotifyPropertyChanged
    {
        private ObservableCollection<T> _source;
        private Predicate<T> _filter;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<T> Source
        {
            get { return _source; }
            set
            {
                if (_source != null)
                {
                    _source.CollectionChanged -= SourceOnCollectionChanged;
                }

                _source = value;

                if (_source != null)
                {
                    _source.CollectionChanged += SourceOnCollectionChanged;
                }

                EnsureView();
                NotifyPropertyChanged(nameof(Source));
            }
        }

        public Predicate<T> Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                EnsureView();
                NotifyPropertyChanged(nameof(Filter));
            }
        }

        /// <summary>
        /// Decides which view item a source item stands for, so an edited copy replaces it.
        /// </summary>
        public IEqualityComparer<T> EqualityComparer { get; set; } = EqualityComparer<T>.Default;

        /// <summary>
        /// Above this many changes at once the view is rebuilt in one reset.
        /// </summary>
        public int ResetThreshold { get; set; } = 10;

        public abstract int Count { get; }

        public bool MatchFilter(T item)
        {
            return _filter == null || _filter(item);
        }

        /// <summary>
        /// Call when items of the source changed in place, so filter and order are applied again.
        /// </summary>
        public void NotifyItemsSourceChanged()
        {
            EnsureView();
        }

        protected abstract void EnsureView();

        protected abstract void PerformAddAndRemove(IList<T> toAdd, IList<T> toRemove, IList<Tuple<T, T>> toReplace);

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SourceOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            EnsureView();
        }
    }
}
