// Stand-in for MvvmCross's MvxAppStart, written for this project.
using System.Threading.Tasks;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public abstract class MvxAppStart : IMvxAppStart
    {
        protected MvxAppStart(IMvxNavigationService navigationService)
        {
            NavigationService = navigationService;
        }

        protected IMvxNavigationService NavigationService { get; }

        public bool IsStarted { get; private set; }

        /// <summary>
        /// Shows the first view model and returns once it is shown; errors reach the caller.
        /// </summary>
        public void Start(object hint = null)
        {
            IsStarted = true;
            NavigateToFirstViewModel(hint).GetAwaiter().GetResult();
        }

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }
}
