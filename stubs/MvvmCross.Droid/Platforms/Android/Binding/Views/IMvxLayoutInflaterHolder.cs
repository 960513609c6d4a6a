// Stand-in for MvvmCross's IMvxLayoutInflaterHolder, written for this project.
using Android.Views;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public interface IMvxLayoutInflaterHolder
    {
        LayoutInflater LayoutInflater { get; }
    }
}
