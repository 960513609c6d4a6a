/*
 * Gives settings screens a SaveChanges that callers cannot await: it awaits the subclass's
 * SaveChangesAsync, sends any exception to the bug reporter, then rethrows it.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using FenleDor.Diagnostics;
using FenleDor.UI.ViewModels.Base;

namespace FenleDor.UI.ViewModels.Settings
{
    public abstract class BaseSettingsViewModel : BaseViewModel, ISettingsViewModel
    {
        public async void SaveChanges()
        {
            try
            {
                await SaveChangesAsync();
            }
            catch (Exception e)
            {
                Mvx.IoCProvider.Resolve<IBugReporter>().Send(e);
                throw;
            }
        }

        protected abstract Task SaveChangesAsync();
    }
}
