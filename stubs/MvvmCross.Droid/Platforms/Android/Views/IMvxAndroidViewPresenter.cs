// Stand-in for MvvmCross's IMvxAndroidViewPresenter, written for this project.
using MvvmCross.Presenters;

namespace MvvmCross.Platforms.Android.Views
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }
}
