// Stand-in for MvvmCross's MvxVisibility, written for this project.
namespace MvvmCross.UI
{
    public enum MvxVisibility
    {
        Visible,
        Hidden,
        Collapsed
    }
}
