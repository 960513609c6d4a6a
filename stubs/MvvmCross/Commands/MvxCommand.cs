// Stand-in for MvvmCross's MvxCommand / MvxCommand<T>, written for this project.
using System;

namespace MvvmCross.Commands
{
    public class MvxCommand : MvxCommandBase
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public override bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        public override void Execute(object parameter)
        {
            if (CanExecute(parameter)) _execute();
        }
    }

    public class MvxCommand<T> : MvxCommandBase
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public override bool CanExecute(object parameter) => _canExecute == null || _canExecute(Cast<T>(parameter));

        public override void Execute(object parameter)
        {
            if (CanExecute(parameter)) _execute(Cast<T>(parameter));
        }
    }
}
