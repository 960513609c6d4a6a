// Stands in for Android.Support.V7.Widget.Helper.ItemTouchHelper (Xamarin.Android.Support.v7.RecyclerView): the
// bindings import its namespace only.
namespace Android.Support.V7.Widget.Helper
{
    public class ItemTouchHelper : Java.Lang.Object
    {
    }
}
