// Stand-in for MvvmCross's IMvxAdapterWithChangedEvent, written for this project.
using System;
using System.Collections.Specialized;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public interface IMvxAdapterWithChangedEvent : IMvxAdapter
    {
        /// <summary>
        /// Raised after each NotifyDataSetChanged, with the collection change (Reset when unknown).
        /// </summary>
        event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;
    }
}
