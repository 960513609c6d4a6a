// Stand-in written for this project: a placeholder so that `using MvvmCross.Plugin.Color;` in the project's files compiles; nothing from the namespace is used.
namespace MvvmCross.Plugin.Color
{
    internal static class MvxColorNamespace
    {
    }
}
