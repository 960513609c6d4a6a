/*
 * Adapts a NowBox view to data binding by casting each incoming value to a StatisticGroup and
 * assigning it to the view's Statistics property, with one-way binding as the default mode.
 */
using FenleDor.Droid.Widgets;
using FenleDor.UI.Data.Statistics;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;
using System;

namespace FenleDor.Droid.Binding
{
    public class NowBoxStatisticsTargetBinding : MvxAndroidTargetBinding
    {
        public const string Name = "Statistics";

        public NowBoxStatisticsTargetBinding(object target) : base(target)
        {

        }

        protected override void SetValueImpl(object target, object value)
        {
            var view = (NowBox)target;
            // A null value passes this cast and clears the view's group. A value or target of
            // another type throws InvalidCastException.
            view.Statistics = (StatisticGroup)value;
        }

        public override Type TargetType
        {
            get { return typeof (StatisticGroup); }
        }

        public override MvxBindingMode DefaultMode
        {
            get { return MvxBindingMode.OneWay; }
        }
    }
}
