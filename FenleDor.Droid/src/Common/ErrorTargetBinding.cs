/*
 * One-way MvvmCross target binding named "Error" that writes a bound string into a TextView and
 * hides the view when the value is null.
 */
using System;
using Cirrious.MvvmCross.Binding.Bindings.Target.Construction;
using Android.Widget;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;
using Android.Views;
using Cirrious.MvvmCross.Binding.ExtensionMethods;

namespace FenleDor.Droid.Common
{
    public class ErrorTargetBinding : MvxAndroidTargetBinding
    {
        public const string Name = "Error";

        public new TextView Target => (TextView)base.Target;

        public override Type TargetType => typeof(TextView);

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public ErrorTargetBinding(TextView target)
            : base(target)
        { }

        protected override void SetValueImpl(object target, object value)
        {
            var textView = (TextView)target;

            // The cast means the bound value must be a string or null.
            textView.SetText((string)value, TextView.BufferType.Normal);

            // Gone frees the view's space; an empty string is not null, so it still leaves the
            // view visible.
            textView.Visibility = value == null ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
