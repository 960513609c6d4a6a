using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using FenleDor.Configuration;
using FenleDor.Data;

namespace FenleDor.Versioning
{
    /// <summary>
    /// Compares the app version with the one stored by the last run and runs the upgrades (concrete
    /// <see cref="IUpgrade"/> types of the loaded FenleDor assemblies, the platform's included)
    /// whose ToVersion lies after the stored version and no later than the app's, oldest first.
    /// </summary>
    public class UpgradeService : IUpgradeService
    {
        private const string AppVersionSettingKey = "APP_VERSION";

        private readonly IStorageProvider _storageProvider;

        public UpgradeService(IStorageProvider storageProvider)
        {
            _storageProvider = storageProvider;

            var stored = storageProvider.GetSetting<string>(AppVersionSettingKey);
            PreviousAppVersion = stored != null ? new Version(stored) : null;

            // A first run has nothing to upgrade; its version is what the next run compares with.
            if (stored == null) Store(CurrentAppVersion);
        }

        public Version CurrentAppVersion { get; } = new Version(CalvezaConfig.Current.AppVersionName);

        public Version PreviousAppVersion { get; private set; }

        public bool RequiresUpgrade => PreviousAppVersion != null && PreviousAppVersion < CurrentAppVersion;

        public async Task DoUpgradeAsync()
        {
            var upgrades = AppDomain.CurrentDomain.GetAssemblies()
                .Where(x => x.GetName().Name.StartsWith("FenleDor", StringComparison.Ordinal))
                .SelectMany(x => x.DefinedTypes)
                .Where(x => typeof(IUpgrade).GetTypeInfo().IsAssignableFrom(x) && !x.IsAbstract && !x.IsInterface)
                .Select(x => (IUpgrade)Activator.CreateInstance(x.AsType()))
                .Where(x => PreviousAppVersion == null || (x.ToVersion > PreviousAppVersion && x.ToVersion <= CurrentAppVersion))
                .OrderBy(x => x.FromVersion);

            foreach (var upgrade in upgrades)
            {
                await upgrade.DoUpgradeAsync().ConfigureAwait(false);
            }

            await ForceCurrentVersionAsync().ConfigureAwait(false);
        }

        public Task ForceCurrentVersionAsync()
        {
            Store(CurrentAppVersion);
            PreviousAppVersion = CurrentAppVersion;

            return Task.CompletedTask;
        }

        private void Store(Version version)
        {
            _storageProvider.AddOrUpdateSetting(AppVersionSettingKey, version.ToString());
        }
    }
}
