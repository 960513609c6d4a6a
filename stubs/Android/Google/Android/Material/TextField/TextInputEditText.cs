// Stands in for Google.Android.Material.TextField.TextInputEditText (Xamarin.Google.Android.Material).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Google.Android.Material.TextField
{
    /// <summary>
    /// Derives from EditText here; the library's class extends AppCompatEditText.
    /// </summary>
    public class TextInputEditText : EditText
    {
        public TextInputEditText(Context context) : base(context)
        {
        }

        public TextInputEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected TextInputEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
