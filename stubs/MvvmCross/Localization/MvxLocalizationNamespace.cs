// Stand-in written for this project: a placeholder so that `using MvvmCross.Localization;` in the project's files compiles; nothing from the namespace is used.
namespace MvvmCross.Localization
{
    internal static class MvxLocalizationNamespace
    {
    }
}
