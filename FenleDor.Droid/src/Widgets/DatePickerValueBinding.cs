/*
 * Binds a DatePicker's Value to a view-model DateTime for MvvmCross, two-way by default.
 * SubscribeToEvents hooks ValueChanged so edits in the widget go back through FireValueChanged,
 * SetValueImpl writes incoming values, and Dispose unhooks the handler.
 */
using System;
using Android.Widget;
using Cirrious.MvvmCross.Binding;
using Cirrious.MvvmCross.Binding.Droid.Target;

namespace FenleDor.Droid.Widgets
{
	public class DatePickerValueBinding : MvxAndroidTargetBinding
	{
		public const string Name = "Value";

		public new DatePicker Target
		{
			get
			{
				return (DatePicker)base.Target;
			}
		}

		public DatePickerValueBinding(DatePicker target)
			: base(target)
		{ }

		public override void SubscribeToEvents()
		{
			Target.ValueChanged += TargetOnValueChanged;
		}

		/// <summary>
		/// The unboxing cast throws if the source value is not a DateTime, null included.
		/// </summary>
		protected override void SetValueImpl(object target, object value)
		{
			((DatePicker)target).Value = (System.DateTime)value;
		}

		public override Type TargetType
		{
			get
			{
				return typeof(System.DateTime);
			}
		}

		public override MvxBindingMode DefaultMode
		{
			get
			{
				return MvxBindingMode.TwoWay;
			}
		}

		protected override void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				Target.ValueChanged -= TargetOnValueChanged;
			}

			base.Dispose(isDisposing);
		}

		private void TargetOnValueChanged(object sender, EventArgs e)
		{
			if (Target == null)
			{
				return;
			}

			FireValueChanged(Target.Value);
		}
	}
}
