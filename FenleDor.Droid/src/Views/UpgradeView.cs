using System;
using Android.App;
using Android.OS;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using FenleDor.Droid.Common;
using FenleDor.UI.ViewModels;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// Shown at start while the stored data is upgraded to this version, with a progress dialog;
    /// if the upgrade fails it offers to e-mail the error, open the web app or start afresh.
    /// </summary>
    [Activity(Label = "Upgrade")]
    public class UpgradeView : MvxActivity<UpgradeViewModel>
    {
        /// <summary>
        /// Kept in a field so the property-changed subscription stays alive for as long as the
        /// activity does.
        /// </summary>
        private MvxPropertyChangedListener _listener;
        private readonly WeakReference<Dialog> _progressDialogReference = new WeakReference<Dialog>(null);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.upgrade_view);

            // The upgrade starts with the view model, so it may already be running.
            TryHideOrShowProgressDialog();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            _listener = new MvxPropertyChangedListener(ViewModel)
                .Listen(nameof(ViewModel.IsUpgrading), () => RunOnUiThread(TryHideOrShowProgressDialog));
        }

        private void TryHideOrShowProgressDialog()
        {
            DialogHelper.ShowOrHideProgressDialog(this, _progressDialogReference, ViewModel.IsUpgrading, "Upgrading your data...");
        }
    }
}
