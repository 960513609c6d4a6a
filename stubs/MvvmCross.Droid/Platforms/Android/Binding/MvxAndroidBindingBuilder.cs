// Stand-in for MvvmCross's MvxAndroidBindingBuilder, written for this project.
using System.Reflection;
using Android.Views;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Binding.Target;
using MvvmCross.Plugin.Visibility;

namespace MvvmCross.Platforms.Android.Binding
{
    /// <summary>
    /// Registers the binding services: the target binding registry (with View "Visibility") and
    /// the value converter registry filled from the given assemblies and MvvmCross's own.
    /// </summary>
    public static class MvxAndroidBindingBuilder
    {
        public static (IMvxTargetBindingFactoryRegistry Targets, IMvxValueConverterRegistry Converters) Register(IMvxIoCProvider iocProvider, params Assembly[] converterAssemblies)
        {
            var targets = new MvxTargetBindingFactoryRegistry();
            targets.RegisterCustomBindingFactory<View>("Visibility", view => new MvxViewVisibilityTargetBinding(view));

            var converters = new MvxValueConverterRegistry();
            converters.AddOrOverwriteFrom(typeof(MvxVisibilityValueConverter).Assembly);
            foreach (var assembly in converterAssemblies)
            {
                converters.AddOrOverwriteFrom(assembly);
            }

            iocProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(targets);
            iocProvider.RegisterSingleton<IMvxValueConverterRegistry>(converters);
            return (targets, converters);
        }
    }
}
