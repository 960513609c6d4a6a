/*
 * A picker that shows one member of any enum type as text and lets the user choose another, from a
 * MaterialDialog single-choice list or a popup menu depending on Mode. Value is a position in
 * Enum.GetValues order, not the enum's numeric value, and ValueType rebuilds the titles that this
 * position indexes. The text comes from the chosen title, optionally lowercased and placed into
 * FormatText. The nested TargetBinding gives MvvmCross a two-way "Value" binding that turns a
 * bound enum value into that position and reports the picker's position back when the user
 * chooses.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using GarlaTix.MaterialDialogs;
using Android.Runtime;
using Java.Lang;
using FenleDor.Data;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;

namespace FenleDor.Droid.Widgets
{
    [Register("fenledor.droid.widgets.EnumPicker")]
    public class EnumPicker : Picker, MaterialDialog.IListCallback
    {
        #region Value

        /// <summary>
        /// Null until ValueType is set; used for the text and as the dialog and popup items.
        /// </summary>
        private string[] _valueTitles;
        private Type _valueType;

        public Type ValueType
        {
            get { return this._valueType; }
            set
            {
                this._valueType = value;

                // GetValues orders by underlying value, so for an enum {A = 5, B = 1} the titles
                // are [B, A] and Value 0 means B.
                this._valueTitles = System.Enum.GetValues(this.ValueType)
                    .OfType<System.Enum>()
                    .Select(x => x.GetTitle())
                    .ToArray();

                this.UpdateText();
            }
        }

        private int _value;

        /// <summary>
        /// Setting this does not raise ValueChanged; only SetValue does, so assignments from the
        /// binding are not echoed back.
        /// </summary>
        public int Value
        {
            get { return this._value; }
            set
            {
                this._value = value;

                this.UpdateText();
            }
        }

        #endregion

        #region Format

        /// <summary>
        /// Read from android:text and used as a composite format with the title as {0}.
        /// </summary>
        public string FormatText { get; set; }

        #endregion

        #region Lowercase Value

        public bool LowercaseValue { get; set; }

        #endregion

        #region Mode

        public PickerMode Mode { get; set; }

        #endregion

        #region Events

        public event EventHandler ValueChanged;

        #endregion

        #region Constructor

        protected EnumPicker(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public EnumPicker(Context context) : this(context, null)
        {
        }

        /// <summary>
        /// Falls back to the pickerStyle theme attribute for default styling.
        /// </summary>
        public EnumPicker(Context context, IAttributeSet attrs) : this(context, attrs, Resource.Attribute.pickerStyle)
        {
        }

        /// <summary>
        /// The styled attributes are read and then recycled before the constructor returns.
        /// </summary>
        public EnumPicker(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            var a = context.ObtainStyledAttributes(attrs, Resource.Styleable.EnumPicker);

            this.FormatText = a.GetText(Resource.Styleable.EnumPicker_android_text);
            this.LowercaseValue = a.GetBoolean(Resource.Styleable.EnumPicker_lowercaseValue, false);

            a.Recycle();
        }

        #endregion

        #region Method(s)

        /// <summary>
        /// With a title "Weekly", LowercaseValue true and FormatText "Repeats {0}", the text
        /// becomes "Repeats weekly"; without titles the text is cleared.
        /// </summary>
        private void UpdateText()
        {
            if (this._valueTitles != null)
            {
                var value = this._valueTitles[this.Value];

                if (this.LowercaseValue)
                {
                    value = value.ToLower();
                }

                this.Text = !string.IsNullOrEmpty(this.FormatText) ? string.Format(this.FormatText, value) : value;
            }
            else
            {
                this.Text = null;
            }
        }

        protected override void OnClick()
        {
            // The current Value is preselected, and the callback's position is the same index used
            // by Value.
            if (this.Mode == PickerMode.Dialog)
            {
                new MaterialDialog.Builder(Context)
                    .Items(this._valueTitles)
                    .ItemsCallbackSingleChoice(this.Value, (dialog, view, position, text) =>
                    {
                        this.SetValue(position);

                        return true;
                    })
                    .Show();
            }
            else
            {
                // Each item gets order i, which PopupOnMenuItemClick reads back as the index; all
                // items share group and id 0, so the order alone tells them apart.
                var popup = new CalvezaPopupMenu(Context, this);

                for (var i = 0; i < this._valueTitles.Length; i++)
                {
                    popup.Menu.Add(0, 0, i, this._valueTitles[i]);
                }

                // A fresh popup is built on each click, and the handler is attached to that popup
                // only.
                popup.MenuItemClick += this.PopupOnMenuItemClick;

                popup.Show();
            }
        }

        private void PopupOnMenuItemClick(object sender, AndroidX.AppCompat.Widget.PopupMenu.MenuItemClickEventArgs e)
        {
            this.SetValue(e.Item.Order);
        }

        /// <summary>
        /// The list callback closes the dialog before applying the chosen index.
        /// </summary>
        public void OnSelection(MaterialDialog dialog, View view, int which, ICharSequence text)
        {
            dialog.Dismiss();

            this.SetValue(which);
        }

        /// <summary>
        /// The path for user choices: stores the index and then raises ValueChanged, which the
        /// binding forwards.
        /// </summary>
        private void SetValue(int value)
        {
            this.Value = value;

            this.ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Binding

        public class TargetBinding : MvxAndroidTargetBinding
        {
            /// <summary>
            /// Must be called on the registry for "Value" bindings on an EnumPicker to use this
            /// class.
            /// </summary>
            public static void Register(IMvxTargetBindingFactoryRegistry registry)
            {
                registry.RegisterCustomBindingFactory<EnumPicker>("Value", (picker) => new TargetBinding(picker));
            }

            public EnumPicker Picker => (EnumPicker)this.Target;

            /// <summary>
            /// Declared as object because the bound enum type varies from picker to picker.
            /// </summary>
            public override Type TargetType => typeof(object);

            public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

            public TargetBinding(EnumPicker target) : base(target)
            {

            }

            /// <summary>
            /// Null values are ignored; the first non-null value fixes ValueType from its runtime
            /// type if none was set.
            /// </summary>
            protected override void SetValueImpl(object target, object value)
            {
                var enumPicker = (EnumPicker)target;

                if (value == null)
                {
                    return;
                }

                if (enumPicker.ValueType == null)
                {
                    enumPicker.ValueType = value.GetType();
                }

                // The enum value is turned into its position in GetValues order, matching the titles.
                enumPicker.Value = System.Array.IndexOf(System.Enum.GetValues(enumPicker.ValueType), value);
            }

            public override void SubscribeToEvents()
            {
                this.Picker.ValueChanged += this.PickerOnValueChanged;
            }

            /// <summary>
            /// Does nothing when Target is null.
            /// </summary>
            private void PickerOnValueChanged(object sender, EventArgs e)
            {
                if (this.Target == null)
                {
                    return;
                }

                // Sends back the integer position, not an enum member.
                this.FireValueChanged(((EnumPicker)sender).Value);
            }

            /// <summary>
            /// Unsubscribes on dispose so the picker no longer calls into this binding.
            /// </summary>
            protected override void Dispose(bool isDisposing)
            {
                if (isDisposing)
                {
                    this.Picker.ValueChanged -= this.PickerOnValueChanged;
                }

                base.Dispose(isDisposing);
            }
        }

        #endregion
    }
}
