using System;
using System.Windows.Input;
using MvvmCross.Commands;

namespace FenleDor.UI.Helpers
{
    /// <summary>
    /// Builds a command on first use and keeps it in the given field.
    /// </summary>
    public static class Command
    {
        public static ICommand Create(ref MvxCommand field, Action execute, Func<bool> canExecute = null)
        {
            return field ?? (field = new MvxCommand(execute, canExecute));
        }

        public static ICommand Create<T>(ref MvxCommand<T> field, Action<T> execute, Func<T, bool> canExecute = null)
        {
            return field ?? (field = new MvxCommand<T>(execute, canExecute));
        }

        public static ICommand Create(ref ICommand field, Action execute)
        {
            return field ?? (field = new MvxCommand(execute));
        }
    }
}
