/*
 * Base for input screens that let the user pick an academic year or term from a dialog. The dialog
 * is given the view model's years and current selection. A schedule chosen in the dialog comes
 * back through OnScheduleSet into the view model's SelectedSchedule, which the dialog's message
 * says controls which subjects the dropdown lists.
 */
using System;
using Android.Content;
using Android.Widget;
using FenleDor.Data;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.UI.ViewModels.Input;
namespace FenleDor.Droid.Views.Input
{
    public abstract class SchedulableInputView<TEntity, TViewModel> : InputView<TViewModel>, AcademicSchedulePickerDialogFragment.IOnScheduleSetListener
        where TEntity : BaseUserEntity
        where TViewModel : SchedulableInputViewModel<TEntity>
    {
        private void ActionBarTitleOnClick(object sender, EventArgs e)
        {
            // The dialog is shown through the support fragment manager under the tag
            // "schedule-picker".
            this.GetAcademicSchedulePicker().Show(this.SupportFragmentManager, "schedule-picker");
        }

        /// <summary>
        /// This is virtual, so subclasses can supply a differently configured picker.
        /// </summary>
        protected virtual AcademicSchedulePickerDialogFragment GetAcademicSchedulePicker()
        {
            return new AcademicSchedulePickerDialogFragment(this,
                                                            this,
                                                            ViewModel.AcademicYears,
                                                            ViewModel.SelectedSchedule,
                                                            "The selected year or term will determine which subjects appear in the dropdown.");
        }

        public void OnScheduleSet(IAcademicSchedule schedule)
        {
            // A schedule that arrives when there is no view model is dropped.
            if (this.ViewModel != null)
            {
                this.ViewModel.SelectedSchedule = schedule;
            }
        }
    }
}
