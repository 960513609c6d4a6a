/*
 * A LinearLayout that holds a checked flag through ICheckable, so it can serve as a checkable row.
 * Setting Checked calls RefreshDrawableState, which runs OnCreateDrawableState and adds
 * state_checked. Drawables with checked-state selectors then follow the flag, and accessibility
 * events report it.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views.Accessibility;
using Android.Widget;
using AView = Android.Views.View;

namespace FenleDor.Droid.Widgets
{
    [Register("fenledor.droid.widgets.CheckedLinearLayout")]
    public class CheckedLinearLayout : LinearLayout, ICheckable
    {
        #region Properties

        public bool Checked
        {
            get { return this._checked; }
            set
            {
                if (this._checked != value)
                {
                    this._checked = value;
                    this.RefreshDrawableState();
                }
            }
        }

        #endregion

        #region Values

        /// <summary>
        /// The one state merged into the drawable state while the layout is checked.
        /// </summary>
        private static readonly int[] CheckedStateSet = { global::Android.Resource.Attribute.StateChecked };

        private bool _checked;

        #endregion

        protected CheckedLinearLayout(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public CheckedLinearLayout(Context context) : base(context)
        {
        }

        public CheckedLinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CheckedLinearLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        /// <summary>
        /// Goes through the Checked setter, so the drawable state is refreshed.
        /// </summary>
        public void Toggle()
        {
            this.Checked = !this.Checked;
        }

        protected override int[] OnCreateDrawableState(int extraSpace)
        {
            // Asks for one extra slot so that MergeDrawableStates has room to add the checked
            // state.
            var drawableState = base.OnCreateDrawableState(extraSpace + 1);

            if (this.Checked)
            {
                AView.MergeDrawableStates(drawableState, CheckedStateSet);
            }

            return drawableState;
        }

        public override bool DispatchPopulateAccessibilityEvent(AccessibilityEvent @event)
        {
            var populated = base.DispatchPopulateAccessibilityEvent(@event);

            // Checked is written only when the base call returns false.
            if (!populated)
            {
                @event.Checked = this._checked;
            }

            return populated;
        }
    }
}
