// Stand-in for MvvmCross's IMvxBindingContextOwner, written for this project.
namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }
}
