// Stand-in for MvvmCross's MvxAttributeHelpers, written for this project.
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;

namespace MvvmCross.Platforms.Android.Binding.Views
{
    public static class MvxAttributeHelpers
    {
        /// <summary>
        /// The layout id named by the element's MvxItemTemplate attribute ("@layout/name"), or 0.
        /// </summary>
        public static int ReadListItemTemplateId(Context context, IAttributeSet attrs)
        {
            var template = attrs?.GetAttributeValue(null, "MvxItemTemplate");
            return template == null ? 0 : ResourceLoader.IdOf("Layout", template.Split('/').Last());
        }
    }
}
