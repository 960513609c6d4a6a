// Part of the MvvmCross binding stand-in, written for this project: binds a plain property of the target.
using System;
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Writes the property by reflection, converting the value to the property's type (text
    /// properties take any value as its text). Two-way when the target raises an event named after
    /// the property plus "Changed" or "Change" (TextChanged, CheckedChange, SelectedItemChanged).
    /// </summary>
    public class MvxPropertyInfoTargetBinding : MvxConvertingTargetBinding
    {
        private readonly PropertyInfo _property;
        private readonly EventInfo _changedEvent;
        private IDisposable _subscription;

        public MvxPropertyInfoTargetBinding(object target, PropertyInfo property)
            : base(target)
        {
            _property = property;
            _changedEvent = MvxEventSubscription.Find(target, property.Name + "Changed") ?? MvxEventSubscription.Find(target, property.Name + "Change");
        }

        public override Type TargetType => _property.PropertyType;

        public override MvxBindingMode DefaultMode => _changedEvent != null && _property.CanRead ? MvxBindingMode.TwoWay : MvxBindingMode.OneWay;

        protected override void SetValueImpl(object target, object value)
        {
            _property.SetValue(target, MvxReflection.ConvertTo(value, _property.PropertyType));
        }

        public override void SubscribeToEvents()
        {
            var target = Target;
            if (target == null || _changedEvent == null) return;

            _subscription = new MvxEventSubscription(target, _changedEvent, TargetOnChanged);
        }

        private void TargetOnChanged(object sender, EventArgs e)
        {
            var target = Target;
            if (target == null) return;

            FireValueChanged(_property.GetValue(target));
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _subscription?.Dispose();
                _subscription = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
