/*
 * Check box whose box, once a tint is set, is drawn in that colour while checked and in the
 * LightTextColor resource otherwise, through the state list CalvezaSwitch builds.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using FenleDor.Droid.Common;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A check box whose box takes a chosen colour while ticked.
    /// </summary>
    [Register("fenledor.droid.widgets.CalvezaCheckBox")]
    public class CalvezaCheckBox : CheckBox
    {
        /// <summary>
        /// Used by the Xamarin runtime to wrap an existing Java instance.
        /// </summary>
        protected CalvezaCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CalvezaCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Color CheckedTintColor
        {
            set => ButtonTintList = CalvezaSwitch.CreateCheckedTint(value, ContextCompatEx.GetColor(Context, Resource.Color.LightTextColor));
        }
    }
}
