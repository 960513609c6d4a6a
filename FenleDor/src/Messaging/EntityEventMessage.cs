using MvvmCross.Plugin.Messenger;

namespace FenleDor.Messaging
{
    /// <summary>
    /// Tells subscribers that an entity was added, changed or deleted.
    /// </summary>
    public class EntityEventMessage<T> : MvxMessage
    {
        public EntityEventMessage(object sender, T entity, ItemAction action)
            : base(sender)
        {
            Entity = entity;
            Action = action;
        }

        public T Entity { get; }

        public ItemAction Action { get; }
    }
}
