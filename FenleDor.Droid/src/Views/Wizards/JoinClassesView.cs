/*
 * Runs a five-step wizard (steps 0 to 4) driven by JoinClassesViewModel, which owns the current
 * step and the selections. The activity reacts to the view model's Step and IsBusy changes: it
 * slides the matching step panel in or out, shows the right navigation buttons and toggles a
 * progress dialog. It also copies ListView check states into the view model's selection
 * collections. Class and class time lists go through GroupedAdapter instances bound one-way to
 * grouped view model data. A custom action bar title opens a schedule picker, and back navigation
 * steps the wizard backward before leaving the activity.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.AppCompat.App;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using FenleDor.Data;
using FenleDor.Data.Schools;
using FenleDor.Globalization;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.UI.ViewModels.Wizards;
using AndroidX.AppCompat.Widget;
using FenleDor.UI.Annotations;

namespace FenleDor.Droid.Views.Wizards {
    [Activity(Label = "Join Classes")]
    public class JoinClassesView : MvxActivity<JoinClassesViewModel>, AcademicSchedulePickerDialogFragment.IOnScheduleSetListener {
        /// <summary>
        /// Passed to the ShowOrHideProgressDialog extension as the slot for the progress dialog;
        /// being weak, it does not keep the dialog alive by itself.
        /// </summary>
        private readonly WeakReference<Dialog> _progressDialogReference = new WeakReference<Dialog>(null);

        /// <summary>
        /// Kept in a field so the property change listener stays referenced as long as the activity
        /// does.
        /// </summary>
        [UsedImplicitly]
        private MvxPropertyChangedListener _listener;
        /// <summary>
        /// Step shown by the last SetState call; it picks the panel to slide out and the slide
        /// direction.
        /// </summary>
        private int _previousStep;

        /// <summary>
        /// Steps run from 0 to StepCount - 1; the last one, 4, shows Finish instead of Next.
        /// </summary>
        public int StepCount => 5;

        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.wizard_join_classes);
            SetSupportActionBar(FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.Toolbar));

            // Only the first panel starts visible; after this, SetState shows and hides panels
            // through animations.
            FindViewById(Resource.Id.Step1).Visibility = ViewStates.Visible;
            FindViewById(Resource.Id.Step2).Visibility = ViewStates.Gone;
            FindViewById(Resource.Id.Step3).Visibility = ViewStates.Gone;
            FindViewById(Resource.Id.Step4).Visibility = ViewStates.Gone;
            FindViewById(Resource.Id.Step5).Visibility = ViewStates.Gone;

            FindViewById(Resource.Id.FindSchoolClasses).Click += (s, e) => ViewModel.FindModeCommand.Execute(JoinClassesFindMode.School);
            FindViewById(Resource.Id.FindTeacherClasses).Click += (s, e) => ViewModel.FindModeCommand.Execute(JoinClassesFindMode.Teacher);

            // Teachers and subjects use the generic multi-select handler. Classes need
            // GroupedClassOnClick because their list mixes in header and lonely rows.
            FindViewById<ListView>(Resource.Id.Teachers).ItemClick += GetMultiSelectClickHandler(() => ViewModel.Teachers, ViewModel.SelectedTeachers);
            FindViewById<ListView>(Resource.Id.Subjects).ItemClick += GetMultiSelectClickHandler(() => ViewModel.Subjects, ViewModel.SelectedSubjects);
            FindViewById<ListView>(Resource.Id.Classes).ItemClick += GroupedClassOnClick;

            // Lonely messages are built when GroupedItems is assigned, so they quote the find mode
            // and schedule text current at that moment.
            var groupedClassItemsSource = new GroupedAdapter<Data.Class>(this, (IMvxAndroidBindingContext)this.BindingContext) {
                HeaderTemplateId = Resource.Layout.section_simple_text_header,
                LonelyTemplateId = Resource.Layout.lonely_message,
                ItemTemplateId = Resource.Layout.join_classes_grouped_class,
                ResolveLonelyViewDataContext = group => $"There are no classes for this {ViewModel.FindModeAsString} in {ViewModel.SelectedScheduleText}."
            };
            var groupedClassTimeItemsSource = new GroupedAdapter<Data.ClassTime>(this, (IMvxAndroidBindingContext)this.BindingContext) {
                HeaderTemplateId = Resource.Layout.section_simple_text_header,
                LonelyTemplateId = Resource.Layout.lonely_message,
                ItemTemplateId = Resource.Layout.join_classes_grouped_class_time,
                ResolveLonelyViewDataContext = group => "There are no times for this class. Your teacher may add some soon."
            };

            FindViewById<ListView>(Resource.Id.Classes).Adapter = groupedClassItemsSource;
            FindViewById<ListView>(Resource.Id.ClassTimes).Adapter = groupedClassTimeItemsSource;

            var set = this.CreateBindingSet<JoinClassesView, JoinClassesViewModel>();
            set.Bind(groupedClassItemsSource).For(x => x.GroupedItems).To(x => x.GroupedClasses).OneWay();
            set.Bind(groupedClassTimeItemsSource).For(x => x.GroupedItems).To(x => x.GroupedClassTimes).OneWay();
            set.Apply();

            // Applies the starting step. The custom action bar view does not exist yet, and
            // SetState allows for that.
            SetState();
        }

        protected override void OnResume() {
            base.OnResume();

            var bar = SupportActionBar;
            bar.SetDisplayShowTitleEnabled(false);

            // A fresh title view is inflated on every resume, with its own binding for the
            // schedule name, and it replaces the previous custom view.
            var titleView = this.LayoutInflater.Inflate(Resource.Layout.schedule_title_bar, null);
            titleView.Click += ActionBarTitleOnClick;
            titleView.FindViewById<TextView>(Resource.Id.PageTitle).Text = this.Title;

            var set = this.CreateBindingSet<JoinClassesView, JoinClassesViewModel>();
            set.Bind(titleView.FindViewById<TextView>(Resource.Id.ScheduleName)).For(x => x.Text).To(x => x.SelectedScheduleText);
            set.Apply();

            bar.SetCustomView(titleView, new AndroidX.AppCompat.App.ActionBar.LayoutParams((int)(GravityFlags.CenterVertical | GravityFlags.Left)));
            bar.SetDisplayShowCustomEnabled(true);

            SupportActionBar.SetHomeButtonEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
        }

        /// <summary>
        /// Opens the schedule picker at the current selection, with both ShowNew and AllowNone
        /// turned off.
        /// </summary>
        private void ActionBarTitleOnClick(object sender, EventArgs e) {
            var dialog = new AcademicSchedulePickerDialogFragment(
                this,
                this,
                ViewModel.AcademicYears,
                ViewModel.SelectedSchedule,
                "The selected year or term will determine the classes which you can join."
            ) {
                ShowNew = false,
                AllowNone = false
            };

            dialog.Show(this.SupportFragmentManager, "schedule-picker");
        }

        /// <summary>
        /// Callback for the picker through IOnScheduleSetListener. SetState disables the title, and
        /// so the picker, on any step other than 0.
        /// </summary>
        public void OnScheduleSet(IAcademicSchedule schedule) {
            ViewModel.SelectedSchedule = schedule;
        }

        public override bool OnOptionsItemSelected(IMenuItem item) {
            switch (item.ItemId) {
                // The up button acts like the back key: it steps the wizard back while the view
                // model allows this, and only otherwise closes the activity.
                case Android.Resource.Id.Home:
                    if (ViewModel != null && ViewModel.CanGoBack)
                        ViewModel.PreviousStepCommand.Execute();
                    else Finish();
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Builds an ItemClick handler that copies a ListView's check state into selectedItems. The
        /// items are fetched again on each click, so a replaced source collection is picked up.
        /// Positions map straight to items because these lists have no header rows.
        /// </summary>
        private EventHandler<AdapterView.ItemClickEventArgs> GetMultiSelectClickHandler<T>(Func<IEnumerable<T>> getItemsSource, ObservableCollection<object> selectedItems) {
            return (s, e) => {
                var itemsSource = getItemsSource();
                var list = itemsSource as IList<T> ?? itemsSource.ToList();
                // CheckedItemPositions has an entry, true or false, for each position whose check
                // state was set, so false entries remove their items from the selection.
                SparseBooleanArray checkedPositions = ((ListView)s).CheckedItemPositions;
                int size = checkedPositions.Size();

                // At most list.Count sparse entries are examined, and positions past the end of
                // the current items are skipped, so stale check state from a longer list cannot
                // index out of range.
                if (size > list.Count) size = list.Count;

                for (int i = 0; i < size; i++) {
                    var position = checkedPositions.KeyAt(i);
                    if (position >= list.Count) continue;

                    var item = list[position];

                    if (checkedPositions.ValueAt(i)) {
                        // Every click replays all entries, so this guard keeps each item in the
                        // selection only once.
                        if (!selectedItems.Contains(item)) {
                            selectedItems.Add(item);
                        }
                    }
                    else {
                        selectedItems.Remove(item);
                    }
                }
            };
        }

        /// <summary>
        /// Works like the multi-select handler, but row positions include header and lonely rows.
        /// Each one goes through ItemPositionToFlatPosition before indexing ViewModel.Classes,
        /// which must list classes in the same order as the grouped rows.
        /// </summary>
        private void GroupedClassOnClick(object sender, AdapterView.ItemClickEventArgs e) {
            var listClasses = ViewModel.Classes.ToList();
            var selectedItems = ViewModel.SelectedClasses;
            SparseBooleanArray checkedPositions = ((ListView)sender).CheckedItemPositions;

            var itemSource = (GroupedAdapter<Data.Class>)((ListView)sender).Adapter;

            for (int i = 0; i < checkedPositions.Size(); i++) {
                var position = itemSource.ItemPositionToFlatPosition(checkedPositions.KeyAt(i));
                if (position >= listClasses.Count) continue;

                var item = listClasses[position];

                if (checkedPositions.ValueAt(i)) {
                    if (!selectedItems.Contains(item)) {
                        selectedItems.Add(item);
                    }
                }
                else {
                    selectedItems.Remove(item);
                }
            }
        }

        public override void OnBackPressed() {
            if (ViewModel != null && ViewModel.CanGoBack)
                ViewModel.PreviousStepCommand.Execute();
            else base.OnBackPressed();
        }

        protected override void OnViewModelSet() {
            // Once the view model is attached: Step changes rerun SetState, IsBusy changes toggle
            // the progress dialog, and StepChanged resets list checks.
            base.OnViewModelSet();

            _listener = new MvxPropertyChangedListener(this.ViewModel)
                .Listen(() => this.ViewModel.Step, SetState)
                .Listen(() => this.ViewModel.IsBusy, () => {
                    // Sent to the UI thread because Android dialogs may only be shown or dismissed
                    // there.
                    this.RunOnUiThread(() => TryHideOrShowProgressDialog(this.ViewModel.IsBusy));
                });

            this.ViewModel.StepChanged += this.OnStepChanged;
        }

        private void OnStepChanged(object sender, WizardViewModel.StepChangedEventArgs e) {
            // Only forward moves reset anything; going back leaves the lists' check states as they
            // were.
            if (e.IsBack) return;

            switch (e.NewStep) {
                // Moving forward into step 1 unchecks every teacher and subject row, and moving
                // into step 2 unchecks every class row, so old checks do not carry into a new
                // pass.
                case 1:
                    var lvTeachers = this.FindViewById<ListView>(Resource.Id.Teachers);
                    for (int i = 0; i < lvTeachers.Count; i++) {
                        lvTeachers.SetItemChecked(i, false);
                    }
                    var lvSubjects = this.FindViewById<ListView>(Resource.Id.Subjects);
                    for (int i = 0; i < lvSubjects.Count; i++) {
                        lvSubjects.SetItemChecked(i, false);
                    }
                    return;
                case 2:
                    var lvClasses = this.FindViewById<ListView>(Resource.Id.Classes);
                    for (int i = 0; i < lvClasses.Count; i++) {
                        lvClasses.SetItemChecked(i, false);
                    }
                    return;
            }

            // Step 4's title comes from a plural-aware string resource, formatted with the number
            // of selected classes.
            if (e.NewStep == 4)
                FindViewById<TextView>(Resource.Id.Step4_Title).Text = string.Format(new PluralFormatProvider(true), Resources.GetString(Resource.String.apostrophise_yours_plural), ViewModel.SelectedClasses.Count);
        }

        private void TryHideOrShowProgressDialog(bool isBusy) {
            // Step 3 shows "Updating..." and every other step "Loading...".
            this.ShowOrHideProgressDialog(_progressDialogReference, isBusy, this.ViewModel.Step == 3 ? "Updating..." : "Loading...");
        }

        private void SetState() {
            var step = this.ViewModel.Step;

            // The title opening the schedule picker is clickable only on step 0. The null check
            // covers the call from OnCreate, before OnResume sets the custom view.
            if (SupportActionBar.CustomView != null) {
                SupportActionBar.CustomView.Enabled = step == 0;
            }

            var backButton = this.FindViewById<Button>(Resource.Id.Back);
            var maxStepIndex = this.StepCount - 1;

            // With maxStepIndex 4: Negative hides on step 0, Next and Skip show on steps 0 to 3,
            // Finish shows only on 4, and Back shows only on steps 1 to 3.
            this.FindViewById(Resource.Id.Negative).Visibility = (step == 0 ? ViewStates.Gone : ViewStates.Visible);
            this.FindViewById<Button>(Resource.Id.Next).Visibility = (step < maxStepIndex ? ViewStates.Visible : ViewStates.Gone);
            this.FindViewById<Button>(Resource.Id.Finish).Visibility = (step == maxStepIndex ? ViewStates.Visible : ViewStates.Gone);

            backButton.Enabled = true;
            backButton.Visibility = (step > 0 && step < maxStepIndex ? ViewStates.Visible : ViewStates.Gone);
            this.FindViewById<Button>(Resource.Id.Skip).Visibility = (step < maxStepIndex ? ViewStates.Visible : ViewStates.Gone);

            // On the very first call both steps are 0, so there is no old panel and Step1 only
            // slides in.
            var oldStep = _previousStep == 0 && step == 0 ? null : GetViewForStep(_previousStep);
            var newStep = GetViewForStep(step);

            // Moving to a lower step uses the right-sliding animations; any other move uses the
            // left-sliding ones.
            var reverse = step < _previousStep;

            if (oldStep != null) {
                var oldStepAnimation = AnimationUtils.LoadAnimation(this, reverse ? Resource.Animation.push_right_out : Resource.Animation.push_left_out);
                // The old panel hides when its exit animation ends and the new one shows when its
                // entry starts, so both are visible during the transition.
                oldStepAnimation.AnimationEnd += (s, e) => oldStep.Visibility = ViewStates.Gone;
                oldStep.StartAnimation(oldStepAnimation);
            }

            var stepAnimation = AnimationUtils.LoadAnimation(this, reverse ? Resource.Animation.push_right_in : Resource.Animation.push_left_in);
            stepAnimation.AnimationStart += (s, e) => newStep.Visibility = ViewStates.Visible;
            newStep.StartAnimation(stepAnimation);

            // Stored last so the next call compares against this step.
            _previousStep = step;
        }

        /// <summary>
        /// Maps steps 1 to 4 onto panels Step2 to Step5; step 0 and any other value fall back to
        /// Step1.
        /// </summary>
        private View GetViewForStep(int step) {
            switch (step) {
                case 1:
                    return this.FindViewById(Resource.Id.Step2);
                case 2:
                    return this.FindViewById(Resource.Id.Step3);
                case 3:
                    return this.FindViewById(Resource.Id.Step4);
                case 4:
                    return this.FindViewById(Resource.Id.Step5);
            }

            return this.FindViewById(Resource.Id.Step1);
        }
    }
}
