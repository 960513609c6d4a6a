using Android.App;
using FenleDor.Data;
using FenleDor.UI.ViewModels.Input;

namespace FenleDor.Droid.Views.Input
{
    /// <summary>
    /// Base for the editors of a year, term or holiday: the start_date and end_date buttons of the
    /// layout open a date picker that sets the item's start or end date.
    /// </summary>
    public abstract class DateRangeInputView<TEntity, TViewModel> : InputView<TViewModel>
        where TEntity : DateRangeEntity
        where TViewModel : BaseInputViewModel<TEntity>
    {
        public override void SetContentView(int layoutResId)
        {
            base.SetContentView(layoutResId);

            this.SetDatePickerButton(Resource.Id.start_date, () => ViewModel.InputItem.StartDate, date => ViewModel.InputItem.StartDate = date);
            this.SetDatePickerButton(Resource.Id.end_date, () => ViewModel.InputItem.EndDate, date => ViewModel.InputItem.EndDate = date);
        }
    }
}
