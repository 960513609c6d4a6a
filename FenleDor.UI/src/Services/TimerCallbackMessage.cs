/*
 * Messenger message TimerService publishes each time a unit's timer fires; Unit says which unit.
 */
using MvvmCross.Plugin.Messenger;
using FenleDor.UI.Reactive;

namespace FenleDor.UI.Services
{
    public class TimerCallbackMessage : MvxMessage
    {
        public TimerCallbackMessage(object sender, TimeUnit unit) : base(sender)
        {
            Unit = unit;
        }

        public TimeUnit Unit { get; }
    }
}
