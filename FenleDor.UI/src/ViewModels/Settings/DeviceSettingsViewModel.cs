/*
 * Loads a copy of the stored device settings when the view model starts, watches it for edits, and
 * writes it back on save only if something changed. A save stamps the update time, calls Syncify,
 * persists the copy through a new repository, publishes a change message and asks the sync service
 * to run. Start is async void, so the change tracker stays null until loading finishes.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using FenleDor.ObjectModel;
using FenleDor.Sync;
using FenleDor.UI.ViewModels.Base;

namespace FenleDor.UI.ViewModels.Settings
{
    public abstract class DeviceSettingsViewModel : BaseSettingsViewModel
    {
        private ChangeTracker _settingsChangeTracker;

        private FenleDor.Data.Settings.DeviceSettings _settings;
        public FenleDor.Data.Settings.DeviceSettings Settings
        {
            get => _settings;
            private set
            {
                if (Equals(this._settings, value)) return;

                _settings = value;
                RaisePropertyChanged(() => Settings);
            }
        }

        // ReSharper disable once AsyncConverter.AsyncVoidMethod
        public override async void Start()
        {
            base.Start();

            using (var settingsRepo = new FenleDor.Data.Settings.SettingsRepository())
            {
                this.Settings = (await settingsRepo.GetDeviceSettingsAsync()).Clone();
            }

            // Tracking starts only after the loaded copy is assigned, so loading it is not counted
            // as an edit.
            _settingsChangeTracker = this.Settings.TrackChanges();
        }

        protected override async Task SaveChangesAsync()
        {
            // A null tracker, meaning Start has not finished, makes the save a no-op, as does a
            // tracker that reports no edits.
            if (_settingsChangeTracker?.HasChanges() == true)
            {
                this.Settings.UpdatedAt = DateTime.UtcNow;
                this.Settings.Syncify();

                using (var settingsRepo = new FenleDor.Data.Settings.SettingsRepository())
                {
                    await settingsRepo.PersistDeviceSettingsAsync(this.Settings);
                }

                Messenger.Publish(new Messaging.DeviceSettingsChangedEventMessage(this, this.Settings));

                Mvx.IoCProvider.Resolve<ISyncService>().TrySync(SyncTriggerKind.Settings);
            }
        }
    }
}
