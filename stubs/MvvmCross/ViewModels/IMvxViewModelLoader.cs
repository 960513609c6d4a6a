// Stand-in for MvvmCross's IMvxViewModelLoader, written for this project.
namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
        /// <summary>
        /// Builds the requested view model, calls its Init methods with the navigation parameter
        /// and the request's ParameterValues, then Start. An instance request gives back its instance.
        /// </summary>
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, object parameter = null);

        /// <summary>
        /// Calls Init and Start again on an existing view model with a new request's values.
        /// </summary>
        IMvxViewModel ReloadViewModel(IMvxViewModel viewModel, MvxViewModelRequest request, object savedState, object navigationArgs);
    }
}
