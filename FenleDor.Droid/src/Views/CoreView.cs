using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using AndroidX.DrawerLayout.Widget;
using MvvmCross;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Navigation;
using FenleDor.Droid.Fragments;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Base;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// The main screen: a toolbar, the navigation drawer and one fragment for the dashboard,
    /// calendar, tasks, exams, schedule, search or settings. Each intent carries the view model
    /// request of the fragment to show; without one the dashboard is shown.
    /// </summary>
    [Activity(LaunchMode = LaunchMode.SingleTop)]
    public class CoreView : AppCompatActivity
    {
        private DrawerLayout _drawerLayout;
        private DrawerNavigationItemsView _drawerItems;

        public Color StatusBarColor
        {
            set => Window.SetStatusBarColor(value);
        }

        private BaseFragment CurrentFragment => SupportFragmentManager.FindFragmentById(Resource.Id.content_frame) as BaseFragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.core_view);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.toolbar));
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            _drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            _drawerItems = FindViewById<DrawerNavigationItemsView>(Resource.Id.drawer_items);
            _drawerItems.SelectionChanged += (s, e) => Mvx.IoCProvider.Resolve<IMvxNavigationService>().Navigate(e.SelectedItem.ViewModelType);
            _drawerItems.SelectedItemClick += (s, e) => _drawerLayout.CloseDrawers();

            // A recreated activity gets its fragment back from the fragment manager.
            if (savedInstanceState == null)
            {
                ShowFragmentFor(Intent);
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            ShowFragmentFor(intent);
        }

        /// <summary>
        /// Shows the fragment of the intent's view model in place of the current one.
        /// </summary>
        private void ShowFragmentFor(Intent intent)
        {
            var loader = Mvx.IoCProvider.Resolve<IMvxAndroidViewModelLoader>();
            var viewModel = (BaseViewModel)(loader.Load(intent, null) ?? loader.Load(intent, typeof(DashboardViewModel)));
            var fragmentType = Mvx.IoCProvider.Resolve<MvxAndroidViewsContainer>().GetViewType(viewModel.GetType());

            var fragment = (BaseFragment)Activator.CreateInstance(fragmentType);
            fragment.ViewModel = viewModel;

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.content_frame, fragment)
                .Commit();

            _drawerLayout.CloseDrawers();

            // Search has no drawer item, so the drawer keeps its selection.
            if (!(viewModel is SearchViewModel))
            {
                _drawerItems.SetSelectedIndexFromViewModel(viewModel.GetType());
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Up opens the drawer on the main screen.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                _drawerLayout.OpenDrawer(GravityCompat.Start);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void OnActionModeStarted(ActionMode mode)
        {
            base.OnActionModeStarted(mode);

            CurrentFragment?.OnActionModeStarted(mode);
        }

        public override void OnActionModeFinished(ActionMode mode)
        {
            base.OnActionModeFinished(mode);

            CurrentFragment?.OnActionModeFinished(mode);
        }
    }
}
