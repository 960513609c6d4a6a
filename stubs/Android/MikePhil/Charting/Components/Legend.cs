// Stands in for MikePhil.Charting.Components.Legend (the MPAndroidChart binding).
namespace MikePhil.Charting.Components
{
    public class Legend : Java.Lang.Object
    {
        public bool Enabled { get; set; } = true;
    }
}
