// Part of the MvvmCross Android views stand-in, written for this project: what activities and fragments share.
using System;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// A view's binding context, whose DataContext is the view model; setting the view model calls
    /// the view's OnViewModelSet.
    /// </summary>
    internal sealed class MvxViewState
    {
        private readonly Action _onViewModelSet;

        public MvxViewState(IMvxAndroidBindingContext bindingContext, Action onViewModelSet)
        {
            BindingContext = bindingContext;
            _onViewModelSet = onViewModelSet;
        }

        public IMvxAndroidBindingContext BindingContext { get; set; }

        public IMvxViewModel ViewModel
        {
            get => BindingContext.DataContext as IMvxViewModel;
            set
            {
                BindingContext.DataContext = value;
                _onViewModelSet();
            }
        }

        /// <summary>
        /// Tells the view model that its view is gone and drops the view's bindings.
        /// </summary>
        public void Destroyed(bool finishing)
        {
            ViewModel?.ViewDestroyed(finishing);
            BindingContext.ClearAllBindings();
        }
    }
}
