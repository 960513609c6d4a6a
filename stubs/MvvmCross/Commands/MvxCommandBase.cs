// Stand-in for MvvmCross's MvxCommandBase, written for this project.
using System;
using MvvmCross.ViewModels;

namespace MvvmCross.Commands
{
    public abstract class MvxCommandBase : MvxMainThreadDispatchingObject, IMvxCommand
    {
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Raises CanExecuteChanged on the main thread.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            InvokeOnMainThread(() => CanExecuteChanged?.Invoke(this, EventArgs.Empty));
        }

        public abstract bool CanExecute(object parameter);

        public abstract void Execute(object parameter);

        public bool CanExecute() => CanExecute(null);

        public void Execute() => Execute(null);

        /// <summary>
        /// A binding's parameter as the command's T (null gives default(T)).
        /// </summary>
        protected static T Cast<T>(object parameter) => parameter == null ? default : (T)parameter;
    }
}
