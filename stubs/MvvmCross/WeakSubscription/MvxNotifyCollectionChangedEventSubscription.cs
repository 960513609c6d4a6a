// Stand-in for MvvmCross's MvxNotifyCollectionChangedEventSubscription, written for this project.
using System;
using System.Collections.Specialized;

namespace MvvmCross.WeakSubscription
{
    public class MvxNotifyCollectionChangedEventSubscription : MvxWeakEventSubscription<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
    {
        public MvxNotifyCollectionChangedEventSubscription(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> handler)
            : base(source, handler)
        {
        }

        protected override void AddEventHandler(INotifyCollectionChanged source) => source.CollectionChanged += OnCollectionChanged;

        protected override void RemoveEventHandler(INotifyCollectionChanged source) => source.CollectionChanged -= OnCollectionChanged;

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => OnSourceEvent(sender, e);
    }
}
