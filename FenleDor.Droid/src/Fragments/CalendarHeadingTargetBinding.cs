/*
 * Colors a TextView from a bound DateTime. Today gets the accent color and the medium Roboto
 * weight. Past dates get the subtle text color and other dates the foreground color, both with the
 * regular weight. Register must run on the binding factory registry before layouts can use the
 * "CalHeadingDate" binding name. The three colors are resolved once and then cached in static
 * fields shared by every instance.
 */
namespace FenleDor.Droid.Fragments
{
    using System;
    using System.Collections.Generic;
    using Android.Widget;
    using Android.Graphics;
    using Android.App;
    using MvvmCross.Binding.Bindings.Target;
    using MvvmCross.Binding.Bindings.Target.Construction;
    using FenleDor.Droid.Common;
    using Widgets;
    using MvvmCross.Platforms.Android.Binding.Target;

    public class CalendarHeadingTargetBinding : MvxAndroidTargetBinding
    {
        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<TextView>("CalHeadingDate", (view) => new CalendarHeadingTargetBinding(view));
        }

        private static Color? _accentColor;
        /// <summary>
        /// The first read resolves the color through Application.Context and stores it. Every later
        /// read, from any instance, returns the stored value without touching resources.
        /// </summary>
        private static Color AccentColor => (_accentColor ?? (_accentColor = ContextCompatEx.GetColor(Application.Context, Resource.Color.AccentColor))).GetValueOrDefault();

        private static Color? _foregroundColor;
        private static Color ForegroundColor => (_foregroundColor ?? (_foregroundColor = ContextCompatEx.GetColor(Application.Context, Resource.Color.DarkTextColor))).GetValueOrDefault();

        private static Color? _subtleTextColor;
        private static Color SubtleTextColor => (_subtleTextColor ?? (_subtleTextColor = ContextCompatEx.GetColor(Application.Context, Resource.Color.LightTextColor))).GetValueOrDefault();

        public override Type TargetType
        {
            get
            {
                return typeof (DateTime);
            }
        }

        public CalendarHeadingTargetBinding(TextView target) : base(target)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            var txtView = target as TextView;
            // The value must be a boxed DateTime. The cast runs before the target check, so a null
            // or differently typed value throws here.
            var date = (DateTime)value;

            if (txtView == null) return;

            if(date.IsToday())
            {
                txtView.SetTextColor(AccentColor);

                txtView.SetRobotoTypeface(RobotoTypeface.Medium);
            }
            else
            {
                // Only color and typeface change here; the text itself is set elsewhere.
                txtView.SetTextColor(date.IsPast() ? SubtleTextColor : ForegroundColor);

                txtView.SetRobotoTypeface(RobotoTypeface.Regular);
            }
        }
    }
}
