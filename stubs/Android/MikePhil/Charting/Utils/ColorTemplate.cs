// Stands in for MikePhil.Charting.Utils.ColorTemplate (the MPAndroidChart binding): the code imports its namespace only.
namespace MikePhil.Charting.Utils
{
    public class ColorTemplate : Java.Lang.Object
    {
    }
}
