// Stand-in for MvvmCross's MvxPropertyChangedListener, written for this project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using MvvmCross.Base;
using MvvmCross.WeakSubscription;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Runs the actions registered for a property when the source raises it. The source holds this
    /// listener weakly; keep the listener to keep listening, dispose it to stop.
    /// </summary>
    public class MvxPropertyChangedListener : IDisposable
    {
        private readonly Dictionary<string, List<Action>> _handlers = new Dictionary<string, List<Action>>();
        private readonly IDisposable _subscription;

        public MvxPropertyChangedListener(INotifyPropertyChanged source)
        {
            _subscription = source.WeakSubscribe(SourceOnPropertyChanged);
        }

        public MvxPropertyChangedListener Listen(string propertyName, Action handler)
        {
            lock (_handlers)
            {
                if (!_handlers.TryGetValue(propertyName, out var list))
                {
                    _handlers[propertyName] = list = new List<Action>();
                }

                list.Add(handler);
            }

            return this;
        }

        public MvxPropertyChangedListener Listen<T>(Expression<Func<T>> property, Action handler)
        {
            return Listen(property.GetPropertyName(), handler);
        }

        public void Dispose()
        {
            _subscription.Dispose();
            lock (_handlers)
            {
                _handlers.Clear();
            }
        }

        private void SourceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Action[] handlers;
            lock (_handlers)
            {
                // A null name runs no handler in this stub, nor does an empty name unless one was
                // registered for it; MvvmCross runs every registered handler for either.
                if (e.PropertyName == null || !_handlers.TryGetValue(e.PropertyName, out var list)) return;
                handlers = list.ToArray();
            }

            foreach (var handler in handlers)
            {
                handler();
            }
        }
    }
}
