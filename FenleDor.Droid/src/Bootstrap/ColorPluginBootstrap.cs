/*
 * Registers the MvvmCross Color plugin by naming its PluginLoader for bootstrap.
 */
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.Color;

namespace FenleDor.Droid.Bootstrap
{
    public class ColorPluginBootstrap : MvxPluginBootstrapAction<PluginLoader> { }
}
