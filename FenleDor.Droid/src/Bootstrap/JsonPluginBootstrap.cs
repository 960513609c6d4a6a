/*
 * Registers the MvvmCross Json plugin by naming its PluginLoader for bootstrap.
 */
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.Json;

namespace FenleDor.Droid.Bootstrap
{
    public class JsonPluginBootstrap : MvxPluginBootstrapAction<PluginLoader> { }
}
