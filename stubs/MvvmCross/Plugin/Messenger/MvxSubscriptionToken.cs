// Stand-in for MvvmCross's Messenger plugin MvxSubscriptionToken, written for this project.
using System;

namespace MvvmCross.Plugin.Messenger
{
    /// <summary>
    /// Keeps the subscribed delegate alive (the messenger holds it weakly); disposing it unsubscribes.
    /// </summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _unsubscribe;
        private readonly object _deliveryAction;

        internal MvxSubscriptionToken(Guid id, Action unsubscribe, object deliveryAction)
        {
            Id = id;
            _unsubscribe = unsubscribe;
            _deliveryAction = deliveryAction;
        }

        public Guid Id { get; }

        public void Dispose()
        {
            _unsubscribe();
        }
    }
}
