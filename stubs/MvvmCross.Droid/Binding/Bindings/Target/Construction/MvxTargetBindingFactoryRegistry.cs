// Stand-in for MvvmCross's target binding factory registry, written for this project.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<(Type TargetType, string Name, Func<object, IMvxTargetBinding> Factory)> _factories = new List<(Type, string, Func<object, IMvxTargetBinding>)>();

        public void RegisterCustomBindingFactory<TTarget>(string targetName, Func<TTarget, IMvxTargetBinding> bindingFactory) where TTarget : class
        {
            _factories.Add((typeof(TTarget), targetName, target => bindingFactory((TTarget)target)));
        }

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = CreateCustom(target, targetName) ?? CreateReflected(target, targetName);
            return binding != null;
        }

        private IMvxTargetBinding CreateCustom(object target, string targetName)
        {
            var type = target.GetType();
            var factory = _factories.AsEnumerable().Reverse()
                .Where(f => f.Name == targetName && f.TargetType.IsAssignableFrom(type))
                .OrderBy(f => Depth(type, f.TargetType))
                .Select(f => f.Factory)
                .FirstOrDefault();

            return factory?.Invoke(target);
        }

        /// <summary>
        /// A writable property of that name, else an event (run the bound command), as MvvmCross
        /// tries them.
        /// </summary>
        private static IMvxTargetBinding CreateReflected(object target, string targetName)
        {
            var property = MvxReflection.FindProperty(target.GetType(), targetName);
            if (property?.CanWrite == true) return new MvxPropertyInfoTargetBinding(target, property);

            var eventInfo = MvxEventSubscription.Find(target, targetName);
            return eventInfo != null ? new MvxEventCommandTargetBinding(target, eventInfo) : null;
        }

        /// <summary>
        /// How many steps up from type the base type is; an interface counts as the farthest.
        /// </summary>
        private static int Depth(Type type, Type baseType)
        {
            var depth = 0;
            for (var current = type; current != null; current = current.BaseType, depth++)
            {
                if (current == baseType) return depth;
            }

            return int.MaxValue;
        }
    }
}
