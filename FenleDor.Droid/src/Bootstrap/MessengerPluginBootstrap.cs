/*
 * Registers the MvvmCross Messenger plugin through its PluginLoader at bootstrap.
 */
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.Messenger;

namespace FenleDor.Droid.Bootstrap
{
    public class MessengerPluginBootstrap : MvxPluginBootstrapAction<PluginLoader> { }
}
