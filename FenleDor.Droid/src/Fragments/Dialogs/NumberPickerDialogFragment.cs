/*
 * Wraps an Android NumberPicker in a Material dialog with OK and Cancel buttons. OnValueChange
 * only records the latest value. The listener is called on OK, and only when the value differs
 * from the starting one, with the start value as the old value. The instance is retained. A copy
 * recreated through the parameterless constructor has no range or listener, so it dismisses itself
 * in OnCreate. Recolouring the divider is best effort.
 */
using System;
using Android;
using Android.App;
using GarlaTix.MaterialDialogs;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using FenleDor.Droid.Common;
using AndroidX.Fragment.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace FenleDor.Droid.Fragments.Dialogs
{
    public sealed class NumberPickerDialogFragment : DialogFragment, NumberPicker.IOnValueChangeListener
    {
        #region Fields

        private readonly int _titleResId;
        private readonly int _min;
        private readonly int _max;
        private readonly int _current;
        private readonly NumberPicker.IOnValueChangeListener _listener;
        private readonly string _pickerTag;

        private int _newValue;
        /// <summary>
        /// This is true only for the parameterless constructor, which the framework uses when it
        /// recreates the fragment.
        /// </summary>
        private readonly bool _recreated;

        #endregion

        #region Constructors

        public NumberPickerDialogFragment()
        {
            this._recreated = true;
        }

        public NumberPickerDialogFragment(int titleResId, int min, int max, int current, NumberPicker.IOnValueChangeListener listener)
        {
            this._titleResId = titleResId;
            this._min = min;
            this._max = max;
            // _newValue starts equal to _current, so pressing OK without scrolling does not notify
            // the listener.
            this._current = this._newValue = current;
            this._listener = listener;

            this.RetainInstance = true;
        }

        public NumberPickerDialogFragment(int titleResId, int min, int max, int current, NumberPicker.IOnValueChangeListener listener, string pickerTag)
            : this(titleResId, min, max, current, listener)
        {
            // The tag is copied onto the picker, so a listener shared by several pickers can tell
            // them apart.
            this._pickerTag = pickerTag;
        }

        #endregion

        #region Methods

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            if (this._recreated)
            {
                this.ShowsDialog = false;
                this.DismissAllowingStateLoss();
            }
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            var numberPicker = new NumberPicker(this.Activity)
            {
                MaxValue = this._max,
                MinValue = this._min,
                Value = this._current,
                Tag = this._pickerTag
            };

            numberPicker.SetOnValueChangedListener(this);

            // Change selection divider to default color

            try
            {
                // The divider is a private NumberPicker field reached by reflection. Any failure
                // is swallowed and the default divider stays.
                var numberPickerClass = Java.Lang.Class.FromType(typeof (NumberPicker));
                var selectionDividerField = numberPickerClass.GetDeclaredField("mSelectionDivider");
                selectionDividerField.Accessible = true;

                selectionDividerField.Set(
                    numberPicker, 
                    new ColorDrawable(ContextCompatEx.GetColor(this.Context, Resource.Color.colorControlHighlight)));
            }
            catch
            {
                // Ignore, nbd if we can't change the divider.
            }
            
            return new MaterialDialog.Builder(this.Activity)
                .Title(this._titleResId) 
                .CustomView(numberPicker, false)
                .NegativeText(Resource.String.cancel_button_title)
                .PositiveText(Resource.String.ok_button_title)
                .Callback(new DialogHelper.ButtonCallbackShim(() =>
                {
                    // If the new value is different then the current value, then
                    // trigger OnValueChange manually
                    if(_newValue != _current)
                        _listener.OnValueChange(numberPicker, _current, _newValue);
                }))
                .Build();
        }

        /// <summary>
        /// This only records the value. The listener is called from the OK callback.
        /// </summary>
        public void OnValueChange(NumberPicker picker, int oldVal, int newVal)
        {
            _newValue = newVal;
        }

        #endregion
    }
}
