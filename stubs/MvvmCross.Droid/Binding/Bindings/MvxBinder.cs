// Part of the MvvmCross binding stand-in, written for this project: builds bindings into a binding context.
using System.Diagnostics;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;

namespace MvvmCross.Binding.Bindings
{
    internal static class MvxBinder
    {
        /// <summary>
        /// Finds the target binding through the registered IMvxTargetBindingFactoryRegistry and the
        /// converter through the registered IMvxValueConverterRegistry; a target without such a
        /// property or event, or an unknown converter, is traced and left unbound.
        /// </summary>
        public static void Bind(IMvxBindingContext context, object target, MvxBindingDescription description)
        {
            var converter = description.ConverterName == null ? null : Mvx.IoCProvider.Resolve<IMvxValueConverterRegistry>().Find(description.ConverterName);
            if (description.ConverterName != null && converter == null)
            {
                Trace.TraceWarning("MvxBind: no value converter named " + description.ConverterName);
                return;
            }

            if (!Mvx.IoCProvider.Resolve<IMvxTargetBindingFactoryRegistry>().TryCreateBinding(target, description.TargetName, out var targetBinding))
            {
                Trace.TraceWarning("MvxBind: " + target.GetType().Name + " has no bindable " + description.TargetName);
                return;
            }

            context.RegisterBinding(target, new MvxFullBinding(description, targetBinding, converter));
        }
    }
}
