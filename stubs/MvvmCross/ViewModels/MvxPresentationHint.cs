// Stand-in for MvvmCross's MvxPresentationHint, written for this project.
namespace MvvmCross.ViewModels
{
    public class MvxPresentationHint
    {
    }
}
