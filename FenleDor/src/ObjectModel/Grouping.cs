/*
 * Holds an ordered list of items under a key, enumerable as a LINQ grouping, and raises
 * collection-change events when items change through its own methods. AddItem, InsertItem and
 * RemoveItem change Items first and then raise one event carrying the affected item and index.
 * Changes made directly on the public Items list raise no event.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace FenleDor.ObjectModel
{
    public class Grouping<TKey, TItem> : IGrouping<TKey, TItem>, INotifyCollectionChanged
    {
        public TKey Key { get; set; }
        public String Name { get; set; }
        public IList<TItem> Items { get; private set; }

        public Grouping(TKey key)
        {
            this.Key = key;
            this.Items = new List<TItem>();
        }

        public Grouping(TKey key, IEnumerable<TItem> items)
        {
            this.Key = key;
            this.Items = new List<TItem>(items);
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected void NotifyCollectionChanged(NotifyCollectionChangedAction action, TItem item, int index)
        {
            // Skipping the call when there are no subscribers avoids a null delegate invocation.
            if (this.CollectionChanged != null)
            {
                this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(action, item, index));
            }
        }

        public virtual void AddItem(TItem item)
        {
            Check.NotNull(item, "item");

            this.Items.Add(item);
            this.NotifyCollectionChanged(NotifyCollectionChangedAction.Add, item, this.Items.IndexOf(item));
        }

        public void InsertItem(Int32 index, TItem item)
        {
            Check.NotNull(item, "item");

            // An index outside 0..Count throws here, before any event is raised.
            this.Items.Insert(index, item);
            this.NotifyCollectionChanged(
                NotifyCollectionChangedAction.Add,
                item,
                index
            );
        }

        public Boolean RemoveItem(TItem item)
        {
            Check.NotNull(item, "item");

            var index = this.Items.IndexOf(item);

            // An item that is not in the list is reported by returning false, and no event is
            // raised.
            if (index == -1) return false;

            // Only the first equal occurrence is removed. The event carries its old position:
            // removing b from [a, b, c] reports index 1.
            this.Items.RemoveAt(index);
            this.NotifyCollectionChanged(NotifyCollectionChangedAction.Remove, item, index);

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // The runtime types must match exactly, so a subclass instance never equals a base
            // instance with the same contents.
            if (obj.GetType() != this.GetType())
                return false;
            return this.Equals((Grouping<TKey, TItem>)obj);
        }

        public IEnumerator<TItem> GetEnumerator()
        {
            return this.Items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.Items.GetEnumerator();
        }

        protected bool Equals(Grouping<TKey, TItem> other)
        {
            // Items is compared with static object.Equals, which compares the two lists by
            // reference, not by their contents.
            return EqualityComparer<TKey>.Default.Equals(this.Key, other.Key) && Equals(this.Items, other.Items);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // This follows Equals: the key's hash is multiplied by 397 and XORed with the
                // list's reference-based hash.
                return (EqualityComparer<TKey>.Default.GetHashCode(this.Key) * 397) ^ (this.Items != null ? this.Items.GetHashCode() : 0);
            }
        }
    }
}
