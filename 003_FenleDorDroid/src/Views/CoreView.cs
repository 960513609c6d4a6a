using System;
using System.Linq;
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
using MvvmCross.ViewModels;
using FenleDor.Droid.Fragments;
using FenleDor.UI.ViewModels;
using FenleDor.UI.ViewModels.Base;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// The main screen: a toolbar, the navigation drawer and one fragment for the dashboard,
    /// calendar, tasks, exams, schedule or settings. An intent carries the view model request in
    /// the MvvmCross request extra; without one the dashboard is shown.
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
            _drawerItems.SelectionChanged += (s, e) => ShowFragment(new MvxViewModelRequest(e.SelectedItem.ViewModelType));
            _drawerItems.SelectedItemClick += (s, e) => _drawerLayout.CloseDrawers();

            // A recreated activity gets its fragment back from the fragment manager.
            if (savedInstanceState == null)
            {
                ShowFragment(GetRequest(Intent));
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            ShowFragment(GetRequest(intent));
        }

        /// <summary>
        /// Shows the fragment of the requested view model in place of the current one. The
        /// fragment class is named after the view model: DashboardViewModel -> DashboardFragment.
        /// </summary>
        public void ShowFragment(MvxViewModelRequest request)
        {
            var fragmentName = request.ViewModelType.Name.Replace("ViewModel", "Fragment");
            var fragmentType = typeof(CoreView).Assembly.GetTypes()
                .Single(t => t.Name == fragmentName && typeof(BaseFragment).IsAssignableFrom(t));

            var fragment = (BaseFragment)Activator.CreateInstance(fragmentType);
            fragment.ViewModel = (BaseViewModel)((request as MvxViewModelInstanceRequest)?.ViewModelInstance
                                                 ?? Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request));

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.content_frame, fragment)
                .Commit();

            _drawerItems.SetSelectedIndexFromViewModel(request.ViewModelType);
            _drawerLayout.CloseDrawers();
        }

        private static MvxViewModelRequest GetRequest(Intent intent)
        {
            var serializedRequest = intent?.GetStringExtra(MvxAndroidViewPresenter.ViewModelRequestBundleKey);

            return serializedRequest == null
                ? MvxViewModelRequest<DashboardViewModel>.GetDefaultRequest()
                : Mvx.IoCProvider.Resolve<IMvxNavigationSerializer>().Serializer.DeserializeObject<MvxViewModelRequest>(serializedRequest);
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
