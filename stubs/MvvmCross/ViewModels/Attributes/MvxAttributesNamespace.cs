// Stand-in written for this project: a placeholder so that `using MvvmCross.ViewModels.Attributes;` in the project's files compiles; nothing from the namespace is used.
namespace MvvmCross.ViewModels.Attributes
{
    internal static class MvxAttributesNamespace
    {
    }
}
