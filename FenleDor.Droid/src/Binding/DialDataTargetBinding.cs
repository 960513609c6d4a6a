using System;
using System.Linq;
using MikePhil.Charting.Charts;
using MikePhil.Charting.Data;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using FenleDor.UI.Data;

namespace FenleDor.Droid.Binding
{
    /// <summary>
    /// Custom "DialData" binding that draws a dashboard dial as a pie chart: one slice per
    /// dataset, sized by its value, in its colour. Null draws an empty dial.
    /// </summary>
    public class DialDataTargetBinding : MvxAndroidTargetBinding
    {
        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<PieChart>("DialData", chart => new DialDataTargetBinding(chart));
        }

        public DialDataTargetBinding(PieChart target) : base(target)
        {
        }

        public override Type TargetType => typeof(DialData);

        protected override void SetValueImpl(object target, object value)
        {
            var chart = (PieChart)target;
            var datasets = ((DialData)value ?? new DialData()).ToList();

            var dataSet = new PieDataSet(datasets.Select(x => new PieEntry(x.Value)).ToList(), null);
            dataSet.SetColors(datasets.Select(x => x.Color.ToArgb()).ToArray());

            chart.Data = new PieData(dataSet);
            chart.Invalidate();
        }
    }
}
