// Stand-in for MvvmCross's IMvxAsyncCommand / IMvxAsyncCommand<T>, written for this project.
using System.Threading.Tasks;

namespace MvvmCross.Commands
{
    public interface IMvxAsyncCommand : IMvxCommand
    {
        /// <summary>
        /// Completes when the command's work completes; does nothing when the command cannot execute.
        /// </summary>
        Task ExecuteAsync(object parameter = null);
    }

    /// <summary>
    /// An async command whose parameter is a T.
    /// </summary>
    public interface IMvxAsyncCommand<T> : IMvxAsyncCommand
    {
    }
}
