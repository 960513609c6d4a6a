// Stands in for Google.Android.Material.TextField.TextInputLayout (Xamarin.Google.Android.Material).
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.TextField
{
    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected TextInputLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Typeface Typeface { get; set; }

        /// <summary>
        /// Only stored here; the library's setter also enables and shows the error.
        /// </summary>
        public string Error { get; set; }

        public string Hint { get; set; }
    }
}
