using MvvmCross.Plugin.Messenger;

namespace FenleDor.Messaging
{
    /// <summary>
    /// Carries the arguments of a .NET event to messenger subscribers.
    /// </summary>
    public class ProxyEventMessage<T> : MvxMessage
    {
        public ProxyEventMessage(object sender, T args)
            : base(sender)
        {
            Args = args;
        }

        public T Args { get; }
    }
}
