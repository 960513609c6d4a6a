// Stands in for Android.Widget.IListAdapter (Mono.Android).
namespace Android.Widget
{
    public interface IListAdapter : IAdapter
    {
    }
}
