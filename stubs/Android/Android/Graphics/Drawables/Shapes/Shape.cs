// Stands in for Android.Graphics.Drawables.Shapes.Shape (Mono.Android): the code imports its namespace only.
namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object
    {
    }
}
