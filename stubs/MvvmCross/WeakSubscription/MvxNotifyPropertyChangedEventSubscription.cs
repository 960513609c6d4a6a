// Stand-in for MvvmCross's MvxNotifyPropertyChangedEventSubscription, written for this project.
using System;
using System.ComponentModel;

namespace MvvmCross.WeakSubscription
{
    public class MvxNotifyPropertyChangedEventSubscription : MvxWeakEventSubscription<INotifyPropertyChanged, PropertyChangedEventArgs>
    {
        public MvxNotifyPropertyChangedEventSubscription(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler)
            : base(source, handler)
        {
        }

        protected override void AddEventHandler(INotifyPropertyChanged source) => source.PropertyChanged += OnPropertyChanged;

        protected override void RemoveEventHandler(INotifyPropertyChanged source) => source.PropertyChanged -= OnPropertyChanged;

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e) => OnSourceEvent(sender, e);
    }
}
