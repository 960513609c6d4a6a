// Stand-in for MvvmCross's MvxClosePresentationHint, written for this project.
namespace MvvmCross.ViewModels
{
    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        public IMvxViewModel ViewModelToClose { get; }
    }
}
