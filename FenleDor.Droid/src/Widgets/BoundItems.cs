using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using MvvmCross.WeakSubscription;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A bound list as an adapter sees it: counted and indexed, with a callback whenever the list
    /// is replaced or, when observable, changes.
    /// </summary>
    public class BoundItems
    {
        private readonly Action _changed;
        private IEnumerable _source;
        private IDisposable _subscription;

        public BoundItems(Action changed)
        {
            _changed = changed;
        }

        public IEnumerable Source
        {
            get => _source;
            set
            {
                if (ReferenceEquals(_source, value)) return;

                _subscription?.Dispose();
                _subscription = (value as INotifyCollectionChanged)?.WeakSubscribe(SourceOnCollectionChanged);
                _source = value;

                _changed();
            }
        }

        public int Count => _source?.Cast<object>().Count() ?? 0;

        public object this[int position] => _source.Cast<object>().ElementAt(position);

        /// <summary>
        /// The position of the item, or -1 when it is not in the list.
        /// </summary>
        public int IndexOf(object item)
        {
            return _source?.Cast<object>().ToList().IndexOf(item) ?? -1;
        }

        private void SourceOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _changed();
        }
    }
}
