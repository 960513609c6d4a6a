// Stand-in for MvvmCross's MvxNavigationService, written for this project.
using System;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Navigation
{
    /// <summary>
    /// Navigate and Close raise no events here; MvvmCross raises WillNavigate/DidNavigate and
    /// WillClose/DidClose around them.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        public MvxNavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher viewDispatcher, IMvxIoCProvider iocProvider)
        {
            ViewModelLoader = viewModelLoader;
            ViewDispatcher = viewDispatcher;
            IocProvider = iocProvider;
        }

        protected IMvxViewModelLoader ViewModelLoader { get; }

        protected IMvxViewDispatcher ViewDispatcher { get; }

        protected IMvxIoCProvider IocProvider { get; }

        public virtual Task<bool> Navigate(Type viewModelType, object param = null)
        {
            var request = new MvxViewModelInstanceRequest(viewModelType);
            request.ViewModelInstance = ViewModelLoader.LoadViewModel(request, param);
            return ViewDispatcher.ShowViewModel(request);
        }

        public virtual Task<bool> Navigate<TViewModel>(object param = null) where TViewModel : IMvxViewModel
        {
            return Navigate(typeof(TViewModel), param);
        }

        public virtual Task<bool> Navigate(IMvxViewModel viewModel)
        {
            return ViewDispatcher.ShowViewModel(new MvxViewModelInstanceRequest(viewModel));
        }

        public virtual Task<bool> Close(IMvxViewModel viewModel)
        {
            return ViewDispatcher.ChangePresentation(new MvxClosePresentationHint(viewModel));
        }

        public virtual Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            return ViewDispatcher.ChangePresentation(hint);
        }
    }
}
