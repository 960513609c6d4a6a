/*
 * Welcome activity for a school. It shows a collapsing toolbar with white titles in both the
 * collapsed and expanded states. Once the view model is set, a property listener watches IsSaving
 * and, on the UI thread, asks DialogHelper to show or hide an "Updating..." progress dialog, which
 * is tracked through a weak reference.
 */
using System;
using System.Diagnostics;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.AppBar;
using MvvmCross.ViewModels;
using FenleDor.Droid.Common;
using FenleDor.UI.Annotations;
using FenleDor.UI.ViewModels.Schools;

namespace FenleDor.Droid.Views.Schools
{
    [Activity(Label = "Hello")]
    public class SchoolWelcomeView : MvvmCross.Platforms.Android.Views.MvxActivity<SchoolWelcomeViewModel>
    {
        /// <summary>
        /// Starts empty. Because the reference is weak, this field alone does not keep the dialog
        /// alive; DialogHelper receives the reference so it can reuse or replace the dialog.
        /// </summary>
        private readonly WeakReference<Dialog> _progressDialogReference = new WeakReference<Dialog>(null);

        [UsedImplicitly]
        private MvxPropertyChangedListener _listener;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SchoolWelcomeView);

            var collapsingToolbar = FindViewById<CollapsingToolbarLayout>(Resource.Id.CollapsingToolbar);
            collapsingToolbar.SetCollapsedTitleTextColor((int)Color.White);
            collapsingToolbar.SetExpandedTitleColor((int)Color.White);
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            _listener = new MvxPropertyChangedListener(ViewModel)
                .Listen(nameof(ViewModel.IsSaving), () =>
                {
                    // The dialog is always updated through RunOnUiThread, whichever thread raised
                    // the property change.
                    RunOnUiThread(() =>
                        this.TryHideOrShowProgressDialog(ViewModel.IsSaving));
                });
        }

        private void TryHideOrShowProgressDialog(bool isBusy)
        {
            DialogHelper.ShowOrHideProgressDialog(this, _progressDialogReference, isBusy, "Updating...");
        }
    }
}
