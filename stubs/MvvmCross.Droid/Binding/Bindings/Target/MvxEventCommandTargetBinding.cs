// Part of the MvvmCross binding stand-in, written for this project: routes a target event to a command.
using System;
using System.Reflection;
using System.Windows.Input;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Binds an event such as Click to the source's ICommand: each time the event fires, the
    /// command runs (with a null parameter) when it can execute.
    /// </summary>
    public class MvxEventCommandTargetBinding : MvxTargetBinding
    {
        private readonly IDisposable _subscription;
        private ICommand _command;

        public MvxEventCommandTargetBinding(object target, EventInfo eventInfo)
            : base(target)
        {
            _subscription = new MvxEventSubscription(target, eventInfo, TargetOnEvent);
        }

        public override Type TargetType => typeof(ICommand);

        public override void SetValue(object value)
        {
            _command = value as ICommand;
        }

        private void TargetOnEvent(object sender, EventArgs e)
        {
            if (_command?.CanExecute(null) == true)
            {
                _command.Execute(null);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _subscription.Dispose();
            }

            base.Dispose(isDisposing);
        }
    }
}
