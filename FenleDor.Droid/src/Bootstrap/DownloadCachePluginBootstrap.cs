/*
 * Registers the MvvmCross DownloadCache plugin through its PluginLoader at bootstrap.
 */
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Plugins.DownloadCache;

namespace FenleDor.Droid.Bootstrap
{
    public class DownloadCachePluginBootstrap : MvxPluginBootstrapAction<PluginLoader> { }
}
