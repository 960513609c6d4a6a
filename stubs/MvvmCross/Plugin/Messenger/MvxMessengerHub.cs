// Stand-in for MvvmCross's Messenger plugin MvxMessengerHub, written for this project.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.Plugin.Messenger
{
    public class MvxMessengerHub : IMvxMessenger
    {
        /// <summary>
        /// Per message type: subscription id to a delivery that returns false once its handler is collected.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<Guid, Func<object, bool>>> _subscriptions = new Dictionary<Type, Dictionary<Guid, Func<object, bool>>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            return Add(deliveryAction, run => run());
        }

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            return Add(deliveryAction, run => MvxMainThreadAsyncDispatcher.Current.ExecuteOnMainThreadAsync(run));
        }

        public MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            return Add(deliveryAction, run => Task.Run(run));
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage
        {
            Unsubscribe<TMessage>(token.Id);
        }

        /// <summary>
        /// Subscribers are found by TMessage alone, even when TMessage is MvxMessage itself;
        /// MvvmCross switches to message.GetType() in that case.
        /// </summary>
        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            KeyValuePair<Guid, Func<object, bool>>[] deliveries;
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var forType)) return;
                deliveries = forType.ToArray();
            }

            var dead = deliveries.Where(d => !d.Value(message)).Select(d => d.Key).ToList();
            if (dead.Count == 0) return;

            lock (_subscriptions)
            {
                dead.ForEach(id => _subscriptions[typeof(TMessage)].Remove(id));
            }
        }

        private MvxSubscriptionToken Add<TMessage>(Action<TMessage> deliveryAction, Action<Action> deliver) where TMessage : MvxMessage
        {
            var id = Guid.NewGuid();
            var delivery = WeakDelivery(new WeakReference<Action<TMessage>>(deliveryAction), deliver);

            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var forType))
                {
                    _subscriptions[typeof(TMessage)] = forType = new Dictionary<Guid, Func<object, bool>>();
                }

                forType[id] = delivery;
            }

            return new MvxSubscriptionToken(id, () => Unsubscribe<TMessage>(id), deliveryAction);
        }

        /// <summary>
        /// Kept apart from Add so that the closure captures only the weak reference, not the action.
        /// </summary>
        private static Func<object, bool> WeakDelivery<TMessage>(WeakReference<Action<TMessage>> weakAction, Action<Action> deliver)
        {
            return message =>
            {
                if (!weakAction.TryGetTarget(out var action)) return false;
                deliver(() => action((TMessage)message));
                return true;
            };
        }

        private void Unsubscribe<TMessage>(Guid id)
        {
            lock (_subscriptions)
            {
                if (_subscriptions.TryGetValue(typeof(TMessage), out var forType))
                {
                    forType.Remove(id);
                }
            }
        }
    }
}
