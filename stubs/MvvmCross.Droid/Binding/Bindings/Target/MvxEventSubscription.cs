// Part of the MvvmCross binding stand-in, written for this project: a reflected event subscription.
using System;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Subscribes an (object, EventArgs) handler to an event of any EventHandler-like type;
    /// disposing unsubscribes.
    /// </summary>
    internal sealed class MvxEventSubscription : IDisposable
    {
        private readonly object _target;
        private readonly EventInfo _eventInfo;
        private readonly Delegate _handler;

        public MvxEventSubscription(object target, EventInfo eventInfo, EventHandler handler)
        {
            _target = target;
            _eventInfo = eventInfo;
            _handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, handler.Target, handler.Method);
            eventInfo.AddEventHandler(target, _handler);
        }

        /// <summary>
        /// The public event of that name on the target's type, or null.
        /// </summary>
        public static EventInfo Find(object target, string eventName)
        {
            return target.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance);
        }

        public void Dispose()
        {
            _eventInfo.RemoveEventHandler(_target, _handler);
        }
    }
}
