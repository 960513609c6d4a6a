/*
 * Base for MVVM-bound fragments. It inflates the layout named by LayoutResourceId through the
 * MvvmCross binding context. On every resume it resets the support action bar and applies the
 * requested screen orientation. Once the view model reports IsLoaded, it runs the
 * ViewModelOnLoaded hook. OnViewModelSet creates the shared property listener that subclasses
 * reach through ViewModelListener, and Dispose releases it; the generic subclass only narrows
 * ViewModel to a concrete type.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;

using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.ViewModels;

using FenleDor.UI.ViewModels.Base;

using IManager = FenleDor.UI.Services.ITransientSettingsProvider;
using FenleDor.Droid.Common;
using AndroidX.AppCompat.App;
using Android.Content.PM;

namespace FenleDor.Droid.Fragments
{
    /// <summary>
    /// Typed view of the same view model. The getter is a hard cast, so a BaseViewModel of another
    /// type makes later reads throw InvalidCastException.
    /// </summary>
    public abstract class BaseFragment<TViewModel> : BaseFragment where TViewModel : BaseViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public abstract class BaseFragment : MvxFragment<BaseViewModel>
    {
        /// <summary>
        /// Rebuilt on every OnViewModelSet and disposed on re-set or Dispose; it stays null until a
        /// non-null view model has been set.
        /// </summary>
        private MvxPropertyChangedListener _vmListener;

        public new BaseViewModel ViewModel
        {
            get => base.ViewModel;
            set => base.ViewModel = value;
        } 

        /// <summary>
        /// Subclasses add their own property subscriptions here; it throws until OnViewModelSet has
        /// run with a non-null view model.
        /// </summary>
        public MvxPropertyChangedListener ViewModelListener
        {
            get
            {
                if (_vmListener == null)
                {
                    throw new Exception("Cannot get ViewModelListener before ViewModel is set.");
                }
                return _vmListener;
            }
        }

        protected Android.Views.LayoutInflater LayoutInflater => base.Activity.LayoutInflater;

        protected BaseFragment()
        {
            // Without this the framework never calls OnCreateOptionsMenu, so MenuResourceId would
            // have no effect.
            base.HasOptionsMenu = true;
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call runs first so the binding context is ready. Its returned view is
            // discarded, and the binding-aware inflation below supplies the fragment's view, not
            // attached to the container.
            base.OnCreateView(inflater, container, savedInstanceState);

            return ((IMvxAndroidBindingContext)BindingContext).BindingInflate(LayoutResourceId, container, false);
        }

        public override void OnResume()
        {
            base.OnResume();

            // Reapplied on every resume because the host activity is shared and another fragment
            // may have set a different orientation.
            base.Activity.RequestedOrientation = this.RequestedOrientation;

            var ab = ((AppCompatActivity)Activity).SupportActionBar;

            // ALL this because it's not possible to retain previously typed
            // title without this step
            ab.Title = null;
            ab.Subtitle = null;
            ab.SetDisplayShowTitleEnabled(true);
            ab.SetDisplayShowCustomEnabled(false);

            // Subclasses customise the bar after this reset, so each fragment starts from a plain
            // title bar.
            OnSetActionBar(ab);
        }

        protected virtual void OnSetActionBar(ActionBar ab) { }

        public abstract int LayoutResourceId { get; }

        public virtual Android.Content.PM.ScreenOrientation RequestedOrientation
        {
            get => ScreenOrientation.User;
        }

        /// <summary>
        /// Null means no menu is inflated into the toolbar.
        /// </summary>
        public virtual int? MenuResourceId => null;

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();

            // Disposing the previous listener drops subscriptions tied to the old view model
            // before new ones are made.
            _vmListener?.Dispose();
            _vmListener = null;

            var vm = this.ViewModel;
            if (vm == null) return;

            _vmListener = new MvxPropertyChangedListener(vm);

            // An already-loaded view model gets the hook at once; otherwise the hook waits for
            // IsLoaded to change. The subscription stays, so if IsLoaded goes false and back to
            // true the hook runs again.
            if (vm.IsLoaded)
            {
                ViewModelOnLoadedCore();
            }
            else
            {
                _vmListener.Listen(nameof(BaseViewModel.IsLoaded), () =>
                {
                    // The callback fires on any change of IsLoaded, including to false, so the
                    // value is rechecked.
                    if (vm.IsLoaded)
                    {
                        ViewModelOnLoadedCore();
                    }
                });
            }
        }

        private void ViewModelOnLoadedCore()
        {
            this.ViewModelOnLoaded();
        }

        protected virtual void ViewModelOnLoaded() { }

        public virtual void OnActionModeStarted(ActionMode mode) { }

        public virtual void OnActionModeFinished(ActionMode mode) { }

        public override void OnCreateOptionsMenu(Android.Views.IMenu menu, MenuInflater inflater)
        {
            // The menu is inflated into the activity's toolbar (view id toolbar) rather than into
            // the passed menu. Nothing happens if the activity or toolbar is absent.
            if (this.MenuResourceId != null)
            {
                Activity?.FindViewById<Toolbar>(Resource.Id.toolbar)
                    ?.InflateMenu(this.MenuResourceId.Value);
            }

            base.OnCreateOptionsMenu(menu, inflater);
        }

        /// <summary>
        /// Asks the host activity, if MonoDroidHelper.SafeGet yields one, to rebuild its options
        /// menu, which makes OnPrepareOptionsMenu run again.
        /// </summary>
        public void InvalidateOptionsMenu()
        {
            (MonoDroidHelper.SafeGet(this, x => x.Activity))?.InvalidateOptionsMenu();
        }

        protected override void Dispose(bool disposing)
        {
            // The listener is released only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                _vmListener?.Dispose();
                _vmListener = null;
            }
            base.Dispose(disposing);
        }
    }
}
