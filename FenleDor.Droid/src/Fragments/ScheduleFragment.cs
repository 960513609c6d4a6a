/*
 * Shows the schedule screen: a tabbed pager with a classes page and a holidays page, and a custom
 * action-bar title bound to the selected schedule. Tapping the title opens a schedule picker
 * dialog, which reports back through OnScheduleSet and writes the choice into the view model.
 * Options-menu visibility comes from view-model state in OnPrepareOptionsMenu. The menu is
 * invalidated whenever the loaded flag, selected year or ShowLonely changes, so its items stay in
 * step.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Tabs;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using FenleDor.Data;
using FenleDor.Data.UI;
using FenleDor.Droid.Common;
using FenleDor.Droid.Fragments.Dialogs;
using FenleDor.Droid.Platform;
using FenleDor.Droid.Widgets;
using FenleDor.UI;
using FenleDor.UI.Models;
using FenleDor.UI.Services;
using FenleDor.UI.ViewModels;
using Object = Java.Lang.Object;

namespace FenleDor.Droid.Fragments
{
	public sealed class ScheduleFragment : BaseFragment<ScheduleViewModel>, AcademicSchedulePickerDialogFragment.IOnScheduleSetListener
	{
		public override int LayoutResourceId => Resource.Layout.Schedule_View;

        public override int? MenuResourceId => Resource.Menu.schedule;
		
		public override void OnViewModelSet()
		{
			base.OnViewModelSet();

			// OnPrepareOptionsMenu reads these three properties, so a change to any of them
			// rebuilds the menu.
			this.ViewModelListener
                .Listen<bool>(() => this.ViewModel.IsLoaded, this.InvalidateOptionsMenu)
                .Listen<AcademicYear>(() => this.ViewModel.SelectedYear, this.InvalidateOptionsMenu)
                .Listen<bool>(() => this.ViewModel.ShowLonely, this.InvalidateOptionsMenu);
		}

        protected override void OnSetActionBar(ActionBar ab)
        {
            base.OnSetActionBar(ab);

            // The default title is hidden in favour of the custom view built below.
            ab.SetDisplayShowTitleEnabled(false);

            // Inflated without a root. Its layout parameters are supplied by SetCustomView,
            // anchored left and centred vertically.
            var titleView = LayoutInflater.Inflate(Resource.Layout.GenericActionBarTitle, null);
            var textView = titleView.FindViewById<TextView>(Resource.Id.Title);
            titleView.Click += this.ActionBarTitleOnClick;
            
            titleView.FindViewById<TextView>(Resource.Id.SubTitle).SetText(Resource.String.schedule);

            // The title text follows SelectedScheduleText, and its visibility comes from the same
            // value through the converter registered as "Visibility".
            var set = this.CreateBindingSet<ScheduleFragment, ScheduleViewModel>();
            set.Bind(textView).For(x => x.Text).To(x => x.SelectedScheduleText);
            set.Bind(textView).For(x => x.Visibility).To(x => x.SelectedScheduleText).WithConversion("Visibility");
            set.Apply();

            ab.SetCustomView(titleView, new ActionBar.LayoutParams((int)(GravityFlags.Left | GravityFlags.CenterVertical)));
            ab.SetDisplayShowCustomEnabled(true);
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);

            // The view model may still be null here. Every item's visibility check tests for that,
            // so all items stay hidden until it is set.
            var vm = this.ViewModel;

            var menuItem = menu.FindItem(Resource.Id.EditAcademicYearMenuItem);
            // The edit item's title is the edit_ string, plus a space and the selected year when
            // one exists.
            menuItem?.SetTitle(this.Resources.GetString(Resource.String.edit_) + (vm?.SelectedYear != null ? " " + vm.SelectedYear : string.Empty));
            menuItem?.SetVisible(vm != null && vm.EditAcademicYearCommand.CanExecute());
            
            // Adding years is hidden whenever ShowLonely is set, even if CanAddYears is true.
            menu.FindItem(Resource.Id.NewAcademicYearMenuItem)?.SetVisible(vm != null && vm.CanAddYears && !vm.ShowLonely);
            // The school-year notice item needs a user with IsStudentWithUnmanagedSchool,
            // permission to add years, and a selected year marked IsFromSchool.
            menu.FindItem(Resource.Id.YearIsFromSchoolMenuItem)?.SetVisible(vm?.User != null && vm.User.IsStudentWithUnmanagedSchool && vm.CanAddYears && vm.SelectedYear != null && vm.SelectedYear.IsFromSchool);
            menu.FindItem(Resource.Id.ManageSubjectsMenuItem)?.SetVisible(vm != null && vm.ShowManageSubjectsCommand.CanExecute());
            menu.FindItem(Resource.Id.JoinClassesMenuItem)?.SetVisible(vm != null && vm.ShowJoinClassesCommand.CanExecute());
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Each handled item returns true to consume the selection. Any other item falls
            // through to the base implementation.
            switch (item.ItemId)
            {
                case Resource.Id.JoinClassesMenuItem:
                    this.ViewModel.ShowJoinClassesCommand.Execute();
                    return true;
                case Resource.Id.NewAcademicYearMenuItem:
                    this.ViewModel.NewAcademicYearCommand.Execute();
                    return true;
                case Resource.Id.EditAcademicYearMenuItem:
                    this.ViewModel.EditAcademicYearCommand.Execute();
                    return true;
                case Resource.Id.ManageSubjectsMenuItem:
                    this.ViewModel.ShowManageSubjectsCommand.Execute();
                    return true;
                case Resource.Id.YearIsFromSchoolMenuItem:
                    // Shows an explanatory notification without running any command, since a
                    // school-provided year cannot be edited.
                    Mvx.IoCProvider.Resolve<IDialogService>().ShowNotification(
                        null, 
                        "This academic year and its holidays are from your school and cannot be edited."
                    );
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void ActionBarTitleOnClick(object sender, EventArgs e)
        {
            // This fragment is passed as the listener, so the dialog's result comes back through
            // OnScheduleSet. A "none" choice is offered only when some classes lack a schedule.
            var picker = new AcademicSchedulePickerDialogFragment(
                this.Activity,
                this,
                this.ViewModel.AcademicYears,
                this.ViewModel.SelectedSchedule,
                R.GetScheduleViewFilterHelp(this.ViewModel.HasClassesWithoutSchedule, false)
            ) {
                TitleResId = Resource.String.generic_select,
                AllowNone = this.ViewModel.HasClassesWithoutSchedule,
                ShowNew = false
            };
            // The fragment manager uses this tag to identify the dialog.
            picker.Show(this.Activity.SupportFragmentManager, "schedule-selector");
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // On devices where OS.HasLollipops holds, the layout's own toolbar view is hidden.
            if (OS.HasLollipops)
            {
                view.FindViewById(Resource.Id.Toolbar).SetVisible(false);
            }

            var viewPager = view.FindViewById<ViewPager>(Resource.Id.PlaceholderPager);
            // Pages are fixed in this order, classes first and then holidays, and share this
            // fragment's binding context.
            viewPager.Adapter = new MvxFixedPagerAdapter(this.Activity, (IMvxAndroidBindingContext)this.BindingContext, new ClassesPage(this.Activity), new HolidaysPage(this.Activity));

            var tabLayout = view.FindViewById<TabLayout>(Resource.Id.Tabs);
            // Creates the tabs from the pager's pages and keeps the selected tab in sync with the
            // pager.
            tabLayout.SetupWithViewPager(viewPager);

            return view;
        }

        public void OnScheduleSet(IAcademicSchedule schedule)
        {
            // A picker result that arrives before a view model exists is ignored.
            if (this.ViewModel != null)
            {
                this.ViewModel.SelectedSchedule = schedule;
            }
        }

        private class ClassesPage : MvxFixedPagerAdapter.Page
        {
            public ClassesPage(Context context) : base(context, Resource.String.classes_view_title, Resource.Layout.ScheduleFragment_ClassList)
            {
            }

            public override View InstantiateView(ViewGroup container, IMvxAndroidBindingContext bindingContext)
            {
                var view = base.InstantiateView(container, bindingContext);

                var classList = view.FindViewById<MvxRecyclerView>(Resource.Id.ClassList);
                // The layout manager is given the page's floating add button along with the
                // context.
                classList.SetLayoutManager(new FABLinearLayoutManager(this.Context, view.FindViewById<FloatingActionButton>(Resource.Id.AddClassButton)));

                var adapter = new ClassAdapter(bindingContext);
                // Item clicks navigate to the tapped class. The row's item view is passed along
                // with the entity.
                adapter.OnItemClick += this.ClassListOnItemClick;

                classList.Adapter = adapter;
                classList.AddItemDecoration(new DividerDecoration(this.Context));
                return view;
            }

            private void ClassListOnItemClick(object sender, EventArgs e)
            {
                var vh = (MvxRecyclerViewHolder) sender;

                // Rows without a data context are ignored. Otherwise the context must be a Class
                // for the cast to succeed.
                if (vh.DataContext != null)
                {
                    Mvx.IoCProvider.Resolve<IDroidNavigationService>().ViewEntity(
                        (Class)vh.DataContext,
                        vh.ItemView
                    );
                }
            }
        }

        private class HolidaysPage : MvxFixedPagerAdapter.Page
        {
            public HolidaysPage(Context context) : base(context, Resource.String.holidays_view_title, Resource.Layout.ScheduleFragment_HolidayList)
            {
            }

            public override View InstantiateView(ViewGroup container, IMvxAndroidBindingContext bindingContext)
            {
                var view = base.InstantiateView(container, bindingContext);

                // The holiday layout reuses the ClassList and AddClassButton ids. Unlike the
                // classes page, no adapter or click handler is attached here.
                var holidayList = view.FindViewById<MvxRecyclerView>(Resource.Id.ClassList);
                holidayList.SetLayoutManager(new FABLinearLayoutManager(this.Context, view.FindViewById<FloatingActionButton>(Resource.Id.AddClassButton)));
                holidayList.AddItemDecoration(new DividerDecoration(this.Context));

                return view;
            }
        }
    }
}
