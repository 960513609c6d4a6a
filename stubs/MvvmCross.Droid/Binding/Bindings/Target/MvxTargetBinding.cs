// Stand-in for MvvmCross's MvxTargetBinding, written for this project.
using System;
using MvvmCross.Base;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Holds the target weakly, so a binding does not keep its view alive.
    /// </summary>
    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        private readonly WeakReference<object> _target;

        protected MvxTargetBinding(object target)
        {
            _target = new WeakReference<object>(target);
        }

        /// <summary>
        /// Null once the target has been collected.
        /// </summary>
        public object Target => _target.TryGetTarget(out var target) ? target : null;

        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public event EventHandler<MvxValueEventArgs<object>> ValueChanged;

        public abstract void SetValue(object value);

        public virtual void SubscribeToEvents() { }

        protected void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(this, new MvxValueEventArgs<object>(newValue));
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool isDisposing) { }
    }
}
