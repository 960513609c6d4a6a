using System;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using FenleDor.UI.ViewModels.Base;
using ActionBar = AndroidX.AppCompat.App.ActionBar;

namespace FenleDor.Droid.Views
{
    /// <summary>
    /// Base of the screens opened on top of CoreView (editors, settings, entity details): their
    /// layout sits below a toolbar that serves as action bar, and Up goes back.
    /// </summary>
    public abstract class BaseNonCoreView<TViewModel> : MvxActivity<TViewModel>
        where TViewModel : BaseViewModel
    {
        private MvxPropertyChangedListener _vmListener;

        /// <summary>
        /// Throws until OnViewModelSet has run with a view model; subclasses subscribe after
        /// calling base.OnViewModelSet.
        /// </summary>
        public MvxPropertyChangedListener ViewModelListener => _vmListener ?? throw new InvalidOperationException("Cannot get ViewModelListener before ViewModel is set.");

        public Toolbar Toolbar { get; private set; }

        /// <summary>
        /// True once a layout is in place, so the views can be looked up.
        /// </summary>
        public bool ContentViewSet { get; private set; }

        /// <summary>
        /// Places the bound layout inside the shared frame with the toolbar.
        /// </summary>
        public override void SetContentView(int layoutResId)
        {
            SetContentViewNoWrap(Resource.Layout.non_core_view);

            FindViewById<ViewGroup>(Resource.Id.content_frame).AddView(this.BindingInflate(layoutResId, null));
        }

        /// <summary>
        /// Sets a layout that has its own toolbar (id toolbar) and makes it the action bar.
        /// </summary>
        public void SetContentViewNoWrap(int layoutResId)
        {
            base.SetContentView(layoutResId);

            Toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(Toolbar);
            ContentViewSet = true;

            OnSetActionBar(SupportActionBar);
        }

        protected virtual void OnSetActionBar(ActionBar ab)
        {
            ab.SetDisplayHomeAsUpEnabled(true);
        }

        protected override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // A view model can be set more than once, so the old listener goes first.
            _vmListener?.Dispose();
            _vmListener = null;

            var vm = ViewModel;
            if (vm == null) return;

            _vmListener = new MvxPropertyChangedListener(vm);

            // The loaded hook runs now if loading is done, otherwise once IsLoaded turns true.
            if (vm.IsLoaded)
            {
                ViewModelOnLoaded();
            }
            else
            {
                _vmListener.Listen(nameof(BaseViewModel.IsLoaded), () =>
                {
                    if (vm.IsLoaded)
                    {
                        ViewModelOnLoaded();
                    }
                });
            }
        }

        protected virtual void ViewModelOnLoaded() { }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            _vmListener?.Dispose();
            _vmListener = null;

            base.OnDestroy();
        }
    }
}
