/*
 * Base Android input screen for entities tied to a subject. It replaces the plain action-bar title
 * with a custom view that shows the screen title and a bound schedule label. Tapping that view
 * opens an academic schedule picker, and the picker's result is written back to the view model's
 * SelectedSchedule. The toolbar, and the status bar when OS.HasLollipops is true, are tinted from
 * the view model's colour. The tint is reapplied when Color changes, after the action bar is set
 * up and after post-creation. On resume, a picker found under the shared tag gets this activity
 * back as its listener.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;

using MvvmCross.Binding.BindingContext;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.UI.ViewModels.Input;

using MvvmCross.Plugin.Color.Platforms.Android;
using MvvmCross.ViewModels;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.UI.Helpers;
using ActionBar = AndroidX.AppCompat.App.ActionBar;

namespace FenleDor.Droid.Views.Input
{
	public abstract class SubjectDependentInputView<TEntity, TViewModel> : InputView<TViewModel>, AcademicSchedulePickerDialogFragment.IOnScheduleSetListener
		where TEntity : SubjectDependentEntity
		where TViewModel : SubjectDependentInputViewModel<TEntity>
	{
		/// <summary>
		/// Show and FindFragmentByTag both use this tag, so OnResume can find a picker that is
		/// already showing.
		/// </summary>
		private const String FragmentTag = "schedule_picker";

		protected override void OnViewModelSet()
		{
			base.OnViewModelSet();

			// Re-tints the bars each time the view model's Color property changes.
			ViewModelListener.Listen(() => this.ViewModel.Color, SetColor);
		}

		protected override void OnPostCreate(Bundle savedInstanceState)
		{
			base.OnPostCreate(savedInstanceState);

			// This ensures the colour is applied after the Action Bar's title text is changed.
			SetColor();
		}

		protected override void OnSetActionBar(ActionBar ab)
		{
			base.OnSetActionBar(ab);

			ab.SetDisplayShowTitleEnabled(false);

			// Inflated without a parent; the ActionBar layout parameters below place it at the top
			// left.
			var titleView = this.LayoutInflater.Inflate(Resource.Layout.SubjectActionBarView, null);
			titleView.Click += ActionBarTitleOnClick;
			titleView.FindViewById<TextView>(Resource.Id.SubjectActionBar_TitleTextView).Text = GetViewTitle(ViewModel.IsNew);
			
			titleView.FindViewById<TextView>(Resource.Id.SubjectActionBar_ScheduleTextView)
				.Bind(this, "Text SelectedScheduleText");

			ab.SetCustomView(titleView, new ActionBar.LayoutParams((int)(GravityFlags.Left | GravityFlags.Top)));
			ab.SetDisplayShowCustomEnabled(true);

			// Makes sure Action Bar tabs and title bar are correct color
			SetColor();
		}

        protected override void SetViewTitle()
        {
            var supportActionBar = this.SafeGet(x => x.SupportActionBar);
            // Does nothing until OnSetActionBar has installed the custom view and a view model
            // exists.
            if (supportActionBar?.CustomView != null && ViewModel != null)
            {
	            supportActionBar.CustomView.FindViewById<TextView>(Resource.Id.SubjectActionBar_TitleTextView).Text = GetViewTitle(ViewModel.IsNew);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // A null result means no picker is registered under the tag; otherwise the dialog is
            // pointed back at this activity so its result reaches OnScheduleSet.
            var dialog = (AcademicSchedulePickerDialogFragment)this.SupportFragmentManager.FindFragmentByTag(FragmentTag);

            if (dialog != null)
            {
                dialog.SetOnScheduleSetListener(this);
            }
        }

        private void ActionBarTitleOnClick(object sender, EventArgs e)
        {
            GetAcademicSchedulePicker().Show(this.SupportFragmentManager, FragmentTag);
        }

	    /// <summary>
	    /// Subclasses can override this to build a different picker. The default starts from the
	    /// view model's academic years and its current selection.
	    /// </summary>
	    protected virtual AcademicSchedulePickerDialogFragment GetAcademicSchedulePicker()
	    {
		    return new AcademicSchedulePickerDialogFragment(
			    this,
			    this,
			    ViewModel.AcademicYears,
			    ViewModel.SelectedSchedule,
			    "The selected year or term will determine which subjects appear in the dropdown."
		    );
	    }

	    public void OnScheduleSet(IAcademicSchedule schedule)
	    {
		    // Ignores the callback when no view model is set.
		    if (this.ViewModel != null)
		    {
			    this.ViewModel.SelectedSchedule = schedule;
		    }
		}

        private void SetColor()
        {
            // Tinting is skipped when IsInMonoLimbo reports true or when there is no toolbar yet.
            if (this.IsInMonoLimbo() || Toolbar == null) return;

            // A null ColorOrNull leaves the current bar colours unchanged.
            if (ViewModel.ColorOrNull != null)
            {
                SetColor(new MaterialPalette(ViewModel.ColorOrNull.Value.ToNativeColor()));
            }
        }

        protected virtual void SetColor(MaterialPalette palette)
	    {
		    Toolbar.SetBackgroundColor(palette.PrimaryColor);

		    // The status bar colour is set only when OS.HasLollipops is true; the toolbar is
		    // tinted in all cases.
		    if (OS.HasLollipops)
		    {
			    this.Window.SetStatusBarColor(palette.PrimaryColorDark);
		    }
	    }
    }
}
