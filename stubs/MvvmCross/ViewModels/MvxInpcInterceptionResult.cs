// Stand-in for MvvmCross's MvxInpcInterceptionResult, written for this project.
namespace MvvmCross.ViewModels
{
    public enum MvxInpcInterceptionResult
    {
        NotIntercepted,
        RaisePropertyChanged,
        DoNotRaisePropertyChanged
    }
}
