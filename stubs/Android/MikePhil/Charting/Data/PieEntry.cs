// Stands in for MikePhil.Charting.Data.PieEntry (the MPAndroidChart binding): one slice's value.
namespace MikePhil.Charting.Data
{
    public class PieEntry : Java.Lang.Object
    {
        public PieEntry(float value)
        {
            Value = value;
        }

        public float Value { get; }
    }
}
