using System.Windows.Input;
using MvvmCross.Commands;
using FenleDor.UI.Helpers;
using FenleDor.UI.Tasks;
using FenleDor.UI.ViewModels.Base;

namespace FenleDor.UI.ViewModels
{
    /// <summary>
    /// Shown instead of the app once the update deadline has passed; the only way on is the
    /// store page.
    /// </summary>
    [Screen(BackStackPushMode = NavigationBackStackPushMode.ReplaceOnPush)]
    public class ForceUpdateViewModel : BaseViewModel
    {
        private readonly ITaskProvider _taskProvider;
        private MvxCommand _updateNowCommand;

        public ForceUpdateViewModel(ITaskProvider taskProvider)
        {
            _taskProvider = taskProvider;
        }

        public ICommand UpdateNowCommand
        {
            get { return Command.Create(ref _updateNowCommand, _taskProvider.ReviewApp); }
        }
    }
}
