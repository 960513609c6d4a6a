// Stand-in for MvvmCross's Messenger plugin IMvxMessenger, written for this project.
using System;

namespace MvvmCross.Plugin.Messenger
{
    /// <summary>
    /// Subscriptions are held weakly: a handler stays subscribed while its token is kept.
    /// </summary>
    public interface IMvxMessenger
    {
        /// <summary>
        /// Delivers on the thread that publishes.
        /// </summary>
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;

        /// <summary>
        /// Delivers through the registered main-thread dispatcher.
        /// </summary>
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;

        MvxSubscriptionToken SubscribeOnThreadPoolThread<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;

        void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage;

        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }
}
