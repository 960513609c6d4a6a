/*
 * Registers the MvvmCross Visibility plugin through its PluginLoader at bootstrap.
 */
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.Visibility;

namespace FenleDor.Droid.Bootstrap
{
    public class VisibilityPluginBootstrap : MvxPluginBootstrapAction<PluginLoader> { }
}
