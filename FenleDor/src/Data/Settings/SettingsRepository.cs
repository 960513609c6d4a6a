using System;
using System.Threading.Tasks;
using MvvmCross;

namespace FenleDor.Data.Settings
{
    /// <summary>
    /// Reads and writes the device settings file of the registered storage, afresh for each
    /// instance; defaults stand in until settings are first saved.
    /// </summary>
    public class SettingsRepository : IDisposable
    {
        private readonly SingletonDataRepository<DeviceSettings> _deviceSettings =
            new SingletonDataRepository<DeviceSettings>(Mvx.IoCProvider.Resolve<IStorageProvider>());

        public Task<DeviceSettings> GetDeviceSettingsAsync()
        {
            return _deviceSettings.GetStoredOrDefaultAsync(new DeviceSettings());
        }

        public System.Threading.Tasks.Task PersistDeviceSettingsAsync(DeviceSettings settings)
        {
            return _deviceSettings.PersistAsync(settings);
        }

        public void Dispose()
        {
        }
    }
}
