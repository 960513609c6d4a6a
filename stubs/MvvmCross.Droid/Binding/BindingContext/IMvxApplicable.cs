// Stand-in for MvvmCross's IMvxApplicable, written for this project.
namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxApplicable
    {
        void Apply();
    }
}
