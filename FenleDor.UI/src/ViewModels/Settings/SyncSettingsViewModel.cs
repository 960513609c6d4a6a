/*
 * A device settings screen with a force sync command that can run only while sync is idle. The
 * sync service is fetched from the IoC container on every access instead of being stored in a
 * field.
 */
using System.Windows.Input;
using MvvmCross;
using FenleDor.Data.Settings;
using FenleDor.Sync;
using MvvmCross.Commands;

namespace FenleDor.UI.ViewModels.Settings
{
    public sealed class SyncSettingsViewModel : DeviceSettingsViewModel
    {
        private ISyncService SyncService => Mvx.IoCProvider.GetSingleton<ISyncService>();

        private MvxCommand _forceSyncCommand;
        public ICommand ForceSyncCommand
        {
            get
            {
                return _forceSyncCommand ?? (_forceSyncCommand = new MvxCommand(ForceSync, 
                    () => SyncService.Status == SyncStatus.Idle));
            }
        }

        /// <summary>
        /// Resets the sync service and then starts a sync marked as user-triggered, the same steps
        /// as the settings root screen.
        /// </summary>
        private void ForceSync()
        {
            SyncService.Reset();
            SyncService.TrySync(SyncTriggerKind.User);
        }
    }
}
