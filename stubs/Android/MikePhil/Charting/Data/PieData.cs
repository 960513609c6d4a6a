// Stands in for MikePhil.Charting.Data.PieData (the MPAndroidChart binding).
namespace MikePhil.Charting.Data
{
    public class PieData : Java.Lang.Object
    {
        public PieData(PieDataSet dataSet)
        {
            DataSet = dataSet;
        }

        public PieDataSet DataSet { get; }
    }
}
