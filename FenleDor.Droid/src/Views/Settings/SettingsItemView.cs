/*
 * Base activity for single settings screens. Whenever the activity stops, it tells the view model
 * to save its pending changes before the base stop logic runs.
 */
using System.Linq.Expressions;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;
using FenleDor.Data.Settings;
using FenleDor.UI.ViewModels.Base;
using FenleDor.UI.ViewModels.Settings;

namespace FenleDor.Droid.Views.Settings {
    public abstract class SettingsItemView<TViewModel> : BaseNonCoreView<TViewModel>
        where TViewModel : BaseViewModel, ISettingsViewModel {

        #region Events

        protected override void OnStop() {
            this.ViewModel.SaveChanges();

            base.OnStop();
        }

        #endregion
    }
}
