// Stand-in for MvvmCross's MvxAsyncCommandBase, written for this project.
using System.Threading;
using System.Threading.Tasks;

namespace MvvmCross.Commands
{
    /// <summary>
    /// While a run is in progress a further run is refused (and CanExecute is false) unless
    /// concurrent executions were allowed.
    /// </summary>
    public abstract class MvxAsyncCommandBase : MvxCommandBase, IMvxAsyncCommand
    {
        private readonly bool _allowConcurrentExecutions;
        private int _runningCount;

        protected MvxAsyncCommandBase(bool allowConcurrentExecutions)
        {
            _allowConcurrentExecutions = allowConcurrentExecutions;
        }

        public bool IsRunning => Volatile.Read(ref _runningCount) > 0;

        public override bool CanExecute(object parameter) => (_allowConcurrentExecutions || !IsRunning) && CanExecuteImpl(parameter);

        /// <summary>
        /// Starts the work without waiting for it; use ExecuteAsync to wait.
        /// </summary>
        public override void Execute(object parameter)
        {
            _ = ExecuteAsync(parameter);
        }

        public async Task ExecuteAsync(object parameter = null)
        {
            if (!CanExecuteImpl(parameter)) return;

            if (Interlocked.Increment(ref _runningCount) > 1 && !_allowConcurrentExecutions)
            {
                Interlocked.Decrement(ref _runningCount);
                return;
            }

            if (!_allowConcurrentExecutions) RaiseCanExecuteChanged();

            try
            {
                await ExecuteImpl(parameter);
            }
            finally
            {
                Interlocked.Decrement(ref _runningCount);
                if (!_allowConcurrentExecutions) RaiseCanExecuteChanged();
            }
        }

        protected abstract bool CanExecuteImpl(object parameter);

        protected abstract Task ExecuteImpl(object parameter);
    }
}
