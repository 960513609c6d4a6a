using System;
using Android.App;
using Android.OS;

namespace FenleDor.Droid.Fragments.Dialogs
{
	/// <summary>
	/// Date picker dialog that survives configuration changes by retaining the fragment with its
	/// date and listener.
	/// </summary>
	public sealed class DatePickerDialogFragment
		: DialogFragment
	{
		private DateTime _date;
		private readonly DatePickerDialog.IOnDateSetListener _listener;
		private readonly bool _dismissOnStart;

		public DatePickerDialogFragment() : base()
		{
			// The parameterless constructor is used when the system recreates the fragment without
			// date or listener, so it dismisses itself once started.
			_dismissOnStart = true;
		}

		public override void OnStart()
		{
			base.OnStart();
			if (_dismissOnStart)
				this.DismissAllowingStateLoss();
		}

		public DatePickerDialogFragment(DateTime date, DatePickerDialog.IOnDateSetListener listener)
		{
			_listener = listener;
			_date = date;
			this.RetainInstance = true;
		}

		public override Dialog OnCreateDialog(Bundle savedState)
		{
			// DateTime months run 1 to 12 but Android expects 0 to 11, so March (3) is passed as
			// 2.
			return new DatePickerDialog(this.Activity, _listener, _date.Year, _date.Month - 1, _date.Day);
		}
	}
}
