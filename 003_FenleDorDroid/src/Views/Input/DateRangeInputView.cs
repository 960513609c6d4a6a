using System;
using Android.App;
using Android.Widget;
using FenleDor.Data;
using FenleDor.UI.ViewModels.Input;

namespace FenleDor.Droid.Views.Input
{
    /// <summary>
    /// Base for the editors of a year or term: the start_date and end_date buttons of the layout
    /// open a date picker that sets the item's start or end date.
    /// </summary>
    public abstract class DateRangeInputView<TEntity, TViewModel> : InputView<TViewModel>, DatePickerDialog.IOnDateSetListener
        where TEntity : DateRangeEntity
        where TViewModel : BaseInputViewModel<TEntity>
    {
        private Action<DateTime> _setDate;

        public override void SetContentView(int layoutResId)
        {
            base.SetContentView(layoutResId);

            FindViewById(Resource.Id.start_date).Click += (s, e) => ShowDatePicker(ViewModel.InputItem.StartDate, date => ViewModel.InputItem.StartDate = date);
            FindViewById(Resource.Id.end_date).Click += (s, e) => ShowDatePicker(ViewModel.InputItem.EndDate, date => ViewModel.InputItem.EndDate = date);
        }

        private void ShowDatePicker(DateTime date, Action<DateTime> setDate)
        {
            _setDate = setDate;

            // DateTime months run 1 to 12 but Android expects 0 to 11.
            new DatePickerDialog(this, this, date.Year, date.Month - 1, date.Day).Show();
        }

        public void OnDateSet(DatePicker view, int year, int month, int dayOfMonth)
        {
            _setDate?.Invoke(new DateTime(year, month + 1, dayOfMonth));
        }
    }
}
