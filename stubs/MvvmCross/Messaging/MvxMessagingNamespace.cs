// Stand-in written for this project: a placeholder so that `using MvvmCross.Messaging;` in the project's files compiles; nothing from the namespace is used.
namespace MvvmCross.Messaging
{
    internal static class MvxMessagingNamespace
    {
    }
}
