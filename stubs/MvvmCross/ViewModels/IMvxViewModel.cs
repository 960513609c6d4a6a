// Stand-in for MvvmCross's IMvxViewModel, written for this project.
namespace MvvmCross.ViewModels
{
    public interface IMvxViewModel
    {
        /// <summary>
        /// Called by the view model loader after the view model's Init methods.
        /// </summary>
        void Start();

        void ViewCreated();

        void ViewAppearing();

        void ViewAppeared();

        void ViewDisappearing();

        void ViewDisappeared();

        void ViewDestroyed(bool viewFinishing = true);
    }
}
