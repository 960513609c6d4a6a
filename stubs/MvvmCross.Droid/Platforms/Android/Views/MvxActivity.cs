// Stand-in for MvvmCross's MvxActivity / MvxActivity<TViewModel>, written for this project.
using Android.OS;
using AndroidX.AppCompat.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// An AppCompat activity bound to a view model. OnCreate makes sure MvvmCross is set up, loads
    /// the view model from the intent unless one was set (IMvxAndroidViewModelLoader) and calls
    /// ViewCreated; OnResume calls ViewAppeared, OnPause ViewDisappeared and OnDestroy
    /// ViewDestroyed. SetContentView(int) binding-inflates the layout.
    /// </summary>
    public abstract class MvxActivity : AppCompatActivity, IMvxView, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
    {
        private readonly MvxViewState _state;

        protected MvxActivity()
        {
            _state = new MvxViewState(new MvxAndroidBindingContext(this, this), OnViewModelSet);
        }

        public IMvxAndroidBindingContext BindingContext
        {
            get => _state.BindingContext;
            set => _state.BindingContext = value;
        }

        IMvxBindingContext IMvxBindingContextOwner.BindingContext
        {
            get => BindingContext;
            set => BindingContext = (IMvxAndroidBindingContext)value;
        }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => _state.ViewModel;
            set => _state.ViewModel = value;
        }

        protected virtual void OnViewModelSet() { }

        public override void SetContentView(int layoutResId)
        {
            SetContentView(this.BindingInflate(layoutResId, null));
        }

        protected override void OnCreate(Bundle bundle)
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            base.OnCreate(bundle);

            if (ViewModel == null)
            {
                var viewModel = Mvx.IoCProvider.Resolve<IMvxAndroidViewModelLoader>().Load(Intent, MvxAndroidViewsContainer.AssociatedViewModelType(GetType()));
                if (viewModel != null) ViewModel = viewModel;
            }

            ViewModel?.ViewCreated();
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappeared();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            _state.Destroyed(IsFinishing);
            base.OnDestroy();
        }
    }

    public abstract class MvxActivity<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
