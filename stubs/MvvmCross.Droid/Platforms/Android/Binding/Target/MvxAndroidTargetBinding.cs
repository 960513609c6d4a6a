// Stand-in for MvvmCross's MvxAndroidTargetBinding, written for this project.
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Platforms.Android.Binding.Target
{
    /// <summary>
    /// Base of the custom Android bindings: subclasses give TargetType and SetValueImpl, and for
    /// two-way bindings DefaultMode, SubscribeToEvents and FireValueChanged.
    /// </summary>
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target)
            : base(target)
        {
        }
    }
}
