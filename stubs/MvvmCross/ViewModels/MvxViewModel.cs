// Stand-in for MvvmCross's MvxViewModel, written for this project.
namespace MvvmCross.ViewModels
{
    public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
    {
        public virtual void Start() { }

        public virtual void ViewCreated() { }

        public virtual void ViewAppearing() { }

        public virtual void ViewAppeared() { }

        public virtual void ViewDisappearing() { }

        public virtual void ViewDisappeared() { }

        public virtual void ViewDestroyed(bool viewFinishing = true) { }
    }
}
