// Stands in for MikePhil.Charting.Components.Description (the MPAndroidChart binding).
namespace MikePhil.Charting.Components
{
    public class Description : Java.Lang.Object
    {
        public string Text { get; set; } = "Description Label";
    }
}
