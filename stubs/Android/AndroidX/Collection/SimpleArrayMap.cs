// Stands in for AndroidX.Collection.SimpleArrayMap (Xamarin.AndroidX.Collection): the code imports its namespace only.
namespace AndroidX.Collection
{
    public class SimpleArrayMap : Java.Lang.Object
    {
    }
}
