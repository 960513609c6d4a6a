/*
 * A settings screen offers one call, SaveChanges, which returns nothing.
 */
namespace FenleDor.UI.ViewModels.Settings
{
    public interface ISettingsViewModel
    {
        void SaveChanges();
    }
}
