// Stand-in for MvvmCross's IMvxTargetBindingFactoryRegistry, written for this project.
using System;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        /// <summary>
        /// The factory makes the binding for the named target on any TTarget (or subclass).
        /// </summary>
        void RegisterCustomBindingFactory<TTarget>(string targetName, Func<TTarget, IMvxTargetBinding> bindingFactory) where TTarget : class;

        /// <summary>
        /// A registered factory first (the most recent for the most derived type wins), then an
        /// event bound to a command, then a public property; false when the target has none.
        /// </summary>
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }
}
