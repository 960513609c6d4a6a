using System;
using System.ComponentModel;
using MvvmCross.WeakSubscription;

namespace FenleDor.UI.ViewModels.Input
{
    internal static class InputItemHelper
    {
        /// <summary>
        /// Puts a new item in place of the one being edited: the item's changes are watched
        /// weakly (so a replaced item keeps no screen alive), then onChanged gets old and new.
        /// </summary>
        public static void Replace<T>(ref T field, ref IDisposable subscription, T value,
            EventHandler<PropertyChangedEventArgs> onPropertyChanged, Action<T, T> onChanged) where T : class, INotifyPropertyChanged
        {
            var oldItem = field;

            subscription?.Dispose();
            field = value;
            subscription = value?.WeakSubscribe(onPropertyChanged);

            onChanged(oldItem, value);
        }
    }
}
