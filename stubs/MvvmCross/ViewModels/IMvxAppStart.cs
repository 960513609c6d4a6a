// Stand-in for MvvmCross's IMvxAppStart, written for this project.
namespace MvvmCross.ViewModels
{
    public interface IMvxAppStart
    {
        bool IsStarted { get; }

        void Start(object hint = null);
    }
}
