/*
 * Registers the community SQLite plugin by naming its PluginLoader for bootstrap.
 */
using Cirrious.CrossCore.Plugins;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;

namespace FenleDor.Droid.Bootstrap
{
    public class SQLitePluginBootstrap : MvxPluginBootstrapAction<PluginLoader> { }
}
