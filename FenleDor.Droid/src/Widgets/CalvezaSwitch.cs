using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Graphics.Drawable;
using FenleDor.Droid.Common;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// A switch whose thumb takes a chosen colour while on, such as the colour of the item being
    /// edited.
    /// </summary>
    [Register("fenledor.droid.widgets.CalvezaSwitch")]
    public class CalvezaSwitch : SwitchCompat
    {
        protected CalvezaSwitch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CalvezaSwitch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Color CheckedTintColor
        {
            set => DrawableCompat.SetTintList(ThumbDrawable, CreateCheckedTint(value, ContextCompatEx.GetColor(Context, Resource.Color.MaterialGrey300)));
        }

        /// <summary>
        /// One colour while checked and another otherwise; the checked entry comes first because
        /// the first matching state wins.
        /// </summary>
        internal static ColorStateList CreateCheckedTint(Color checkedColor, Color uncheckedColor)
        {
            return new ColorStateList(
                new[] { new[] { Android.Resource.Attribute.StateChecked }, new int[0] },
                new int[] { checkedColor, uncheckedColor });
        }
    }
}
