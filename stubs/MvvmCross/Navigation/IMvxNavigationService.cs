// Stand-in for MvvmCross's IMvxNavigationService, written for this project.
using System;
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace MvvmCross.Navigation
{
    public interface IMvxNavigationService
    {
        /// <summary>
        /// Builds the view model (Init with param, then Start) and shows it.
        /// </summary>
        Task<bool> Navigate(Type viewModelType, object param = null);

        Task<bool> Navigate<TViewModel>(object param = null) where TViewModel : IMvxViewModel;

        /// <summary>
        /// Shows a view model that is already built.
        /// </summary>
        Task<bool> Navigate(IMvxViewModel viewModel);

        Task<bool> Close(IMvxViewModel viewModel);

        Task<bool> ChangePresentation(MvxPresentationHint hint);
    }
}
