// Stand-in for MvvmCross's MvxWeakEventSubscription, written for this project.
using System;
using System.Reflection;

namespace MvvmCross.WeakSubscription
{
    /// <summary>
    /// Subscribes to a source's event while holding the handler's target only weakly; once the
    /// target is collected the next event unsubscribes. Keep this object to keep the subscription.
    /// </summary>
    public abstract class MvxWeakEventSubscription<TSource, TEventArgs> : IDisposable where TSource : class
    {
        private readonly WeakReference<TSource> _source;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private bool _subscribed;

        protected MvxWeakEventSubscription(TSource source, EventHandler<TEventArgs> handler)
        {
            _source = new WeakReference<TSource>(source);
            _target = new WeakReference(handler.Target);
            _method = handler.Method;
            AddEventHandler(source);
            _subscribed = true;
        }

        public void Dispose()
        {
            if (_subscribed && _source.TryGetTarget(out var source))
            {
                RemoveEventHandler(source);
            }

            _subscribed = false;
        }

        protected abstract void AddEventHandler(TSource source);

        protected abstract void RemoveEventHandler(TSource source);

        protected void OnSourceEvent(object sender, TEventArgs e)
        {
            var target = _target.Target;
            if (target == null)
            {
                Dispose();
                return;
            }

            ((EventHandler<TEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<TEventArgs>), target, _method))(sender, e);
        }
    }
}
