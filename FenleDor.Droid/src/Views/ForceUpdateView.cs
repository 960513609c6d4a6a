/*
 * A full-screen activity bound to ForceUpdateViewModel. On creation it inflates force_update_view,
 * hides the system bars, and then gives the heading and the update button a bold Roboto typeface.
 * A progress-dialog helper wired to DialogHelper with the label "Updating..." is also present.
 */
using Android.App;
using Android.OS;
using AndroidX.Core.View;
using MvvmCross.Platforms.Android.Views;
using FenleDor.Droid.Common;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels;
using System;

namespace FenleDor.Droid.Views
{
    [Activity(Theme = "@style/FenleDor.Theme.FullScreen")]
    public class ForceUpdateView : MvxActivity<ForceUpdateViewModel>
    {
        #region Fields

        /// <summary>
        /// Starts empty and is handed to DialogHelper together with the busy flag. Being a weak
        /// reference, it does not keep the dialog from being garbage collected.
        /// </summary>
        private readonly WeakReference<Dialog> _progressDialogReference = new WeakReference<Dialog>(null);

        private RobotoTextView _tvHeading;

        private RobotoButton _btnUpdateNow;

        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.force_update_view);

            // Hide all system bars (status bar, navigation bar, etc.)
#pragma warning disable CS0618 // Type or member is obsolete

            WindowCompat.GetInsetsController(Window, Window.DecorView).Hide(WindowInsetsCompat.Type.SystemBars());

#pragma warning restore CS0618 // Type or member is obsolete

            // Must run after SetContentView, because FindViewById searches the inflated layout and
            // returns null before it exists.
            InitView();
        }

        private void TryHideOrShowProgressDialog(bool isBusy)
        {
            DialogHelper.ShowOrHideProgressDialog(this, _progressDialogReference, isBusy, "Updating...");
        }

        private void InitView()
        {
            _tvHeading = FindViewById<RobotoTextView>(Resource.Id.tvHeading);
            _btnUpdateNow = FindViewById<RobotoButton>(Resource.Id.btnUpdateNow);

            _tvHeading.SetRobotoTypeface(RobotoTypeface.Bold);
            _btnUpdateNow.SetRobotoTypeface(RobotoTypeface.Bold);
        }
    }
}
