// Stand-in for MvvmCross's MvxDialogFragment / MvxDialogFragment<TViewModel>, written for this project.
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
    /// An AndroidX dialog fragment bound to the view model that the presenter sets; layouts are
    /// binding-inflated with the activity's inflater. OnResume calls ViewAppeared and OnDestroy
    /// ViewDestroyed.
    /// </summary>
    public abstract class MvxDialogFragment : DialogFragment, IMvxView, IMvxBindingContextOwner, IMvxLayoutInflaterHolder
    {
        private readonly MvxViewState _state;

        protected MvxDialogFragment()
        {
            _state = new MvxViewState(new MvxAndroidBindingContext(null, this), () => { });
        }

        LayoutInflater IMvxLayoutInflaterHolder.LayoutInflater => Activity.LayoutInflater;

        public IMvxBindingContext BindingContext { get => _state.BindingContext; set => _state.BindingContext = (IMvxAndroidBindingContext)value; }

        public object DataContext { get => BindingContext.DataContext; set => BindingContext.DataContext = value; }

        public IMvxViewModel ViewModel { get => _state.ViewModel; set => _state.ViewModel = value; }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        public override void OnDestroy()
        {
            _state.Destroyed(true);
            base.OnDestroy();
        }
    }

    public abstract class MvxDialogFragment<TViewModel> : MvxDialogFragment where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel { get => (TViewModel)base.ViewModel; set => base.ViewModel = value; }
    }
}
