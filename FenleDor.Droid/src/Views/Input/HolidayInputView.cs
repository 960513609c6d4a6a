/*
 * Android activity that edits a Holiday, taking its date-range handling from the base class. After
 * the base creation it loads its own layout and wires the push-schedule switch, so each click
 * flips the view model's PushesSchedule flag. The title depends on whether the holiday is new.
 */
using System;

using Android.OS;
using Android.Views;
using FenleDor.Data;
using FenleDor.UI.ViewModels.Input;

namespace FenleDor.Droid.Views.Input
{
    /// <summary>
    /// Input screen for a holiday: its dates, and a switch that toggles whether the holiday pushes
    /// the schedule.
    /// </summary>
    [Android.App.Activity(Label = "Holiday Input")]
	public class HolidayInputView : DateRangeInputView<Holiday, HolidayInputViewModel>
	{
	    protected override void ViewModelOnLoaded()
	    {
	        base.ViewModelOnLoaded();

	        SetDeleteMenuItemVisibility();
	    }

	    private void SetDeleteMenuItemVisibility()
	    {
	    }

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.HolidayInputView);

			FindViewById<View>(Resource.Id.Holiday_PushScheduleSwitch).Click += OnClick;
		}

        private void OnClick(object sender, EventArgs e)
        {
            // This negates the stored flag rather than reading the switch's checked state, so each
            // click toggles the value exactly once.
            ViewModel.InputItem.PushesSchedule = !ViewModel.InputItem.PushesSchedule;
        }

        protected override String GetViewTitle(Boolean isNew)
        {
            // When isNew is true the title is "New Holiday"; otherwise it is "Edit Holiday".
            return !isNew ? "Edit Holiday" : "New Holiday";
		}
	}
}
