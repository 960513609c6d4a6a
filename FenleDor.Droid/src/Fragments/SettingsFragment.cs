/*
 * Shows the settings screen, with a sign-out option in its menu. While the view model reports a
 * sign-out in progress, a progress dialog is shown, and it is dismissed when that flag clears.
 */
using System;
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Android.Views;
using Android.Widget;

using MvvmCross;
using MvvmCross.Binding.BindingContext;
using FenleDor.Data.UI;
using FenleDor.Droid.Common;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels.Settings;

using ActionBar = AndroidX.AppCompat.App.ActionBar;
using Object = Java.Lang.Object;

namespace FenleDor.Droid.Fragments
{
    public class SettingsFragment : BaseFragment<SettingsViewModel>
    {
        public override int LayoutResourceId => Resource.Layout.Settings_View;

        public override int? MenuResourceId => Resource.Menu.settings;

        /// <summary>
        /// Only a weak reference to the progress dialog is held. DialogHelper uses it to find and
        /// reuse or dismiss the dialog.
        /// </summary>
        private readonly WeakReference<Dialog> _progressDialogReference = new WeakReference<Dialog>(null);

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Every change of IsSigningOut shows or hides the progress dialog.
            this.ViewModelListener.Listen(() => this.ViewModel.IsSigningOut, this.OnIsSigningOutChanged);
        }
		
		protected override void OnSetActionBar(ActionBar ab)
        {
            ab.SetTitle(Resource.String.settings);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.SignOutOption:
                    // A second tap during sign-out breaks out of the switch and is passed to the
                    // base handler instead of starting another sign-out.
                    if (this.ViewModel.IsSigningOut) break;

                    this.ViewModel.SignOutCommand.Execute();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void OnIsSigningOutChanged()
        {
            // The activity is read through SafeGet and may be null, in which case no dialog is
            // touched.
            var activity = this.SafeGet(x => x.Activity);

            if (activity != null)
            {
                DialogHelper.ShowOrHideProgressDialog(
                    activity, this._progressDialogReference, this.ViewModel.IsSigningOut, Resource.String.signing_out_ellipsis);
            }
        }
    }
}
