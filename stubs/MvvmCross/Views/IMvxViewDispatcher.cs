// Stand-in for MvvmCross's IMvxViewDispatcher, written for this project.
using System.Threading.Tasks;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    public interface IMvxViewDispatcher
    {
        Task<bool> ShowViewModel(MvxViewModelRequest request);

        /// <summary>
        /// An MvxClosePresentationHint closes its view model.
        /// </summary>
        Task<bool> ChangePresentation(MvxPresentationHint hint);
    }
}
