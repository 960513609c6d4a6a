/*
 * A device settings screen for reminders. After the inherited save, it always runs the reminder
 * service, even when nothing changed and the base save did nothing.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using FenleDor.Data.Settings;
using FenleDor.Reminders;

namespace FenleDor.UI.ViewModels.Settings
{
    public sealed class ReminderSettingsViewModel : DeviceSettingsViewModel
    {
        private readonly ReminderTime[] _reminderTimeOptions;
        public ReminderTime[] ReminderTimeOptions => _reminderTimeOptions;

        protected override async Task SaveChangesAsync()
        {
            await base.SaveChangesAsync();
            await Mvx.IoCProvider.Resolve<IReminderService>().RunAsync();
        }
    }
}
