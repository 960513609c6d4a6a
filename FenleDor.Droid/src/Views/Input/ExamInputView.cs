/*
 * Exam editing screen. The date and time pickers each replace one part of the exam's Date and keep
 * the other. Duration is chosen in a number picker dialog that reports through OnValueChange.
 * Tapping the resit label flips Resit. SetColor adds the palette colour to the resit checkbox.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using FenleDor.Droid.Widgets;
using FenleDor.UI.ViewModels.Input;
using AndroidX.AppCompat.App;
using AppCompatActivity = AndroidX.AppCompat.App.AppCompatActivity;
using FenleDor.Data;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.Globalization;

namespace FenleDor.Droid.Views.Input
{
    [Activity(Label = "Exam Input")]
    public class ExamInputView : SubjectDependentInputView<Exam, ExamInputViewModel>, 
        NumberPicker.IOnValueChangeListener
    {
        private CalvezaCheckBox _resitCheckBox;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.exam_input_view);

            // The date and the start time are the two parts of the exam's Date.
            this.SetDatePickerButton(Resource.Id.exam_date, () => ViewModel.InputItem.Date, date => ViewModel.InputItem.Date = date + ViewModel.InputItem.Date.TimeOfDay);
            // Picking 14:00 for an exam on a given day at 10:30 keeps the day and gives 14:00.
            this.SetTimePickerButton(Resource.Id.exam_time, () => ViewModel.InputItem.Date.TimeOfDay, time => ViewModel.InputItem.Date = ViewModel.InputItem.Date.Date + time);
            
            this.FindViewById(Resource.Id.duration).Click += this.ExamDurationTextOnClick;
            this.FindViewById(Resource.Id.resitLabel).Click += this.ResitLabelOnClick;
            _resitCheckBox = FindViewById<CalvezaCheckBox>(Resource.Id.resitCheckBox);
        }

        private void ExamDurationTextOnClick(object sender, EventArgs e)
        {
            // The duration picker runs from 5 to 720 and opens on the current Duration.
            new NumberPickerDialogFragment(Resource.String.exam_duration, 5, 720, this.ViewModel.InputItem.Duration, this)
                .Show(this.SupportFragmentManager, "duration");
        }

        private void ResitLabelOnClick(object sender, EventArgs e)
        {
            this.ViewModel.InputItem.Resit = !this.ViewModel.InputItem.Resit;
        }

        protected override string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Exam" : "New Exam";
        }

        protected override void SetColor(MaterialPalette palette)
        {
            base.SetColor(palette);

            // SetColor can run before OnCreate has found the checkbox.
            if (_resitCheckBox != null)
            {
                _resitCheckBox.CheckedTintColor = palette.PrimaryColor;
            }
        }

        public void OnValueChange(NumberPicker picker, int oldVal, int newVal)
        {
            // The new value is written straight into the item.
            this.ViewModel.InputItem.Duration = newVal;
        }
    }
}
