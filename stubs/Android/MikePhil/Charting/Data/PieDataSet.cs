// Stands in for MikePhil.Charting.Data.PieDataSet (the MPAndroidChart binding): the slices and their colours.
using System.Collections.Generic;

namespace MikePhil.Charting.Data
{
    public class PieDataSet : Java.Lang.Object
    {
        public PieDataSet(IList<PieEntry> yVals, string label)
        {
            Entries = yVals;
            Label = label;
        }

        public IList<PieEntry> Entries { get; }

        public string Label { get; }

        public int[] Colors { get; private set; } = new int[0];

        public void SetColors(params int[] colors) => Colors = colors;
    }
}
