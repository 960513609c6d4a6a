using Android.Content;
using Android.Util;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Reads the MvxItemTemplate layout attribute of the list widgets.
    /// </summary>
    public static class ItemTemplateReader
    {
        /// <summary>
        /// The layout id given as MvxItemTemplate, or 0 when there is none.
        /// </summary>
        public static int Read(Context context, IAttributeSet attrs)
        {
            if (attrs == null) return 0;

            var typedArray = context.ObtainStyledAttributes(attrs, new[] { Resource.Attribute.MvxItemTemplate });

            try
            {
                return typedArray.GetResourceId(0, 0);
            }
            finally
            {
                typedArray.Recycle();
            }
        }
    }
}
