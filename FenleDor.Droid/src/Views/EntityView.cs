using Android.OS;
using MvvmCross.Plugin.Color.Platforms.Android;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.UI.ViewModels.View;
using ActionBar = AndroidX.AppCompat.App.ActionBar;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// Base of the detail screens of a class, task or exam; the bars take the item's colour.
    /// </summary>
    public abstract class EntityView<TEntity, TViewModel> : BaseNonCoreView<TViewModel>
        where TEntity : SubjectDependentEntity
        where TViewModel : EntityViewModel<TEntity>
    {
        public abstract int LayoutResourceId { get; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(LayoutResourceId);
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            ViewModelListener.Listen(() => ViewModel.Color, SetColor);
        }

        protected override void OnSetActionBar(ActionBar ab)
        {
            base.OnSetActionBar(ab);

            SetColor();
        }

        private void SetColor()
        {
            // Before the layout is set there is no toolbar to colour; OnSetActionBar calls again.
            if (this.IsInMonoLimbo() || Toolbar == null || ViewModel?.Color == null) return;

            SetColor(new MaterialPalette(ViewModel.Color.Value.ToNativeColor()));
        }

        protected virtual void SetColor(MaterialPalette palette)
        {
            Toolbar.SetBackgroundColor(palette.PrimaryColor);

            if (OS.HasLollipops)
            {
                Window.SetStatusBarColor(palette.PrimaryColorDark);
            }
        }
    }
}
