/*
 * Shows a Glyph as one character in the bundled icon font. Setting Glyph replaces the text with
 * the character whose code is the glyph's numeric value.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using FenleDor.Data.UI;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Draws one glyph of the app's icon font.
    /// </summary>
    [Register("fenledor.droid.widgets.Icon")]
    public class Icon : TextView
    {
        /// <summary>
        /// Shared by every Icon. The first one constructed loads it from the assets, and later ones
        /// reuse it.
        /// </summary>
        private static Typeface _iconTypeface;

        private Glyph _glyph;

        protected Icon(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Icon(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetTypeface(_iconTypeface ?? (_iconTypeface = Typeface.CreateFromAsset(context.Assets, "fonts/CalvezaIcons.ttf")));
        }

        public Glyph Glyph
        {
            get => _glyph;
            set
            {
                _glyph = value;
                Text = ((char)value).ToString();
            }
        }
    }
}
