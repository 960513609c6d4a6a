// Stand-in for MvvmCross's MvxFragment / MvxFragment<TViewModel>, written for this project.
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    /// <summary>
    /// An AndroidX fragment bound to a view model that its presenter sets. Layouts are
    /// binding-inflated with the activity's inflater. OnCreate calls ViewCreated, OnResume
    /// ViewAppeared, OnPause ViewDisappeared and OnDestroy ViewDestroyed.
    /// </summary>
    public abstract class MvxFragment : Fragment, IMvxView, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
    {
        private readonly MvxViewState _state;

        protected MvxFragment()
        {
            _state = new MvxViewState(new MvxAndroidBindingContext(null, this), OnViewModelSet);
        }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => Activity.LayoutInflater;

        public IMvxBindingContext BindingContext { get => _state.BindingContext; set => _state.BindingContext = (IMvxAndroidBindingContext)value; }

        public object DataContext { get => BindingContext.DataContext; set => BindingContext.DataContext = value; }

        public IMvxViewModel ViewModel { get => _state.ViewModel; set => _state.ViewModel = value; }

        public virtual void OnViewModelSet() { }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel?.ViewCreated();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappeared();
            base.OnPause();
        }

        public override void OnDestroy()
        {
            _state.Destroyed(true);
            base.OnDestroy();
        }
    }

    public abstract class MvxFragment<TViewModel> : MvxFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel { get => (TViewModel)base.ViewModel; set => base.ViewModel = value; }
    }
}
