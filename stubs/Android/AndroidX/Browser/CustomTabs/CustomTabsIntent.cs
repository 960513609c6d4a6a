// Stands in for AndroidX.Browser.CustomTabs.CustomTabsIntent (Xamarin.AndroidX.Browser): opening a URL starts the
// VIEW intent for it, coloured as built.
using Android.Content;

namespace AndroidX.Browser.CustomTabs
{
    public class CustomTabsIntent : Java.Lang.Object
    {
        CustomTabsIntent(int? toolbarColor)
        {
            // Only the toolbar colour is put in here; the real built intent also carries a session
            // extra.
            Intent = new Intent(Intent.ActionView);
            if (toolbarColor.HasValue)
                Intent.PutExtra("android.support.customtabs.extra.TOOLBAR_COLOR", toolbarColor.Value);
        }

        public Intent Intent { get; }

        public void LaunchUrl(Context context, Android.Net.Uri url)
        {
            Intent.SetData(url);
            context.StartActivity(Intent);
        }

        public class Builder : Java.Lang.Object
        {
            int? _toolbarColor;

            public Builder SetToolbarColor(int color)
            {
                _toolbarColor = color;
                return this;
            }

            public CustomTabsIntent Build() => new CustomTabsIntent(_toolbarColor);
        }
    }
}
