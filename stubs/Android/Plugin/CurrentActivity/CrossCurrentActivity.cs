// Stands in for Plugin.CurrentActivity.CrossCurrentActivity (the CurrentActivity plugin): the code imports its
// namespace only.
namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity
    {
    }
}
