using System.Windows.Input;

namespace FenleDor.UI.ViewModels.Input
{
    /// <summary>
    /// An add/edit screen: IsNew for a new item, IsUpdate when it edits an existing one, and the
    /// commands the screen's save and back buttons run.
    /// </summary>
    public interface IInputViewModel
    {
        bool IsNew { get; }

        bool IsUpdate { get; }

        ICommand SaveCommand { get; }

        ICommand CancelInputCommand { get; }
    }
}
