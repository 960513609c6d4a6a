// Stand-in for MvvmCross's MvxNotifyPropertyChanged, written for this project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            return RaisePropertyChanged(property.GetPropertyName());
        }

        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
        {
            return RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));
        }

        /// <summary>
        /// Asks InterceptRaisePropertyChanged first; unless it answers DoNotRaisePropertyChanged the
        /// event is raised through the main-thread dispatcher.
        /// </summary>
        public Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            if (InterceptRaisePropertyChanged(changedArgs) == MvxInpcInterceptionResult.DoNotRaisePropertyChanged)
            {
                return Task.CompletedTask;
            }

            // This stub always raises the event through the main-thread dispatcher, while
            // MvvmCross raises it inline when ShouldAlwaysRaiseInpcOnUserInterfaceThread answers
            // false.
            return InvokeOnMainThreadAsync(() => PropertyChanged?.Invoke(this, changedArgs));
        }

        protected virtual MvxInpcInterceptionResult InterceptRaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            return MvxInpcInterceptionResult.NotIntercepted;
        }

        protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value)) return false;

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
