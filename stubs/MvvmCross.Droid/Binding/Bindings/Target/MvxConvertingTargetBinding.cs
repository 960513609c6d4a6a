// Stand-in for MvvmCross's MvxConvertingTargetBinding, written for this project.
namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Hands each value to SetValueImpl together with the live target; nothing is written once the
    /// target is gone.
    /// </summary>
    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target)
            : base(target)
        {
        }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null) return;

            SetValueImpl(target, value);
        }

        protected abstract void SetValueImpl(object target, object value);
    }
}
