/*
 * Task editing screen with a due-date picker and an exam picker. Tapping the exam row opens a
 * dialog of the view model's exams, and the chosen exam comes back through OnExamSet into
 * SelectedExam. A listener on SelectedExam calls SetExamPicker, which shows either the exam's
 * title, time and date or a placeholder. SetExamPicker also runs from OnCreate and OnViewModelSet,
 * since either can happen first.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.Droid.Fragments;
using FenleDor.Globalization;
using MvvmCross;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Input;

namespace FenleDor.Droid.Views.Input
{
    [Activity(Label = "Task Input")]
    public class TaskInputView : SubjectDependentInputView<Task, TaskInputViewModel>,
        ExamPickerDialogFragment.IOnExamSetListener
    {
        private View _examPickerView;
        private View _selectedExamView;
        private TextView _selectedExamTitleView;
        private TextView _selectedExamSubTitleView;
        private View _selectedExamPlaceholderView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.task_input_view);

            this.SetDatePickerButton(Resource.Id.due_date, () => ViewModel.InputItem.DueDate, date => ViewModel.InputItem.DueDate = date);

            _examPickerView = FindViewById(Resource.Id.examPicker);
            _examPickerView.Click += this.ExamPickerViewOnClick;
            // The selected-exam parts and the placeholder are children of the picker row, so they
            // are found within it.
            _selectedExamView = _examPickerView.FindViewById(Resource.Id.draggableItem);
            _selectedExamTitleView = _examPickerView.FindViewById<TextView>(Resource.Id.title);
            _selectedExamSubTitleView = _examPickerView.FindViewById<TextView>(Resource.Id.subtitle);
            _selectedExamPlaceholderView = _examPickerView.FindViewById(Resource.Id.examOptional);

            this.SetExamPicker();
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            this.ViewModelListener.Listen(() => this.ViewModel.SelectedExam, this.SetExamPicker);

            this.SetExamPicker();
        }

        private void SetExamPicker()
        {
            var viewModel = this.ViewModel;

            if (this.IsInMonoLimbo()) return;
            // The view model or the picker row may not exist yet, depending on which lifecycle
            // step called this.
            if (viewModel == null || _examPickerView == null) return;

            var exam = viewModel.SelectedExam;

            // An exam with an empty Guid counts as no exam, the same as null, and shows the
            // placeholder.
            if (exam == null || exam.Guid.IsEmpty())
            {
                _selectedExamView.Visibility = ViewStates.Gone;
                _selectedExamPlaceholderView.Visibility = ViewStates.Visible;
            }
            else
            {
                _selectedExamView.Visibility = ViewStates.Visible;
                _selectedExamPlaceholderView.Visibility = ViewStates.Gone;

                _selectedExamTitleView.Text = exam.Title;
                // The subtitle is the short time followed by the long date in the current
                // culture's pattern.
                _selectedExamSubTitleView.Text = exam.Date.ToShortTimeStringEx() + " " + exam.Date.ToString("D");
            }
        }

        private void ExamPickerViewOnClick(object sender, EventArgs e)
        {
            // The current selection is passed to the dialog along with the view model's exams, and
            // the choice returns through OnExamSet.
            new ExamPickerDialogFragment(this, this.ViewModel.Exams, this.ViewModel.SelectedExam)
                .Show(this.SupportFragmentManager, "exam-picker");
        }

        protected override string GetViewTitle(bool isNew)
        {
            return !isNew ? "Edit Task" : "New Task";
        }

        public void OnExamSet(Exam exam)
        {
            this.ViewModel.SelectedExam = exam;
        }
    }
}
