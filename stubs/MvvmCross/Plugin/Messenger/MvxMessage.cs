// Stand-in for MvvmCross's Messenger plugin MvxMessage, written for this project.
namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }
}
