/*
 * Caches one Typeface per Roboto weight in a static dictionary guarded by a lock, creating it from
 * the asset fonts on the first request; the TextView extension looks the face up through the
 * view's own context and applies it.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Widget;

namespace FenleDor.Droid.Widgets
{
    /// <summary>
    /// Loads the Roboto fonts shipped in the assets, once per weight.
    /// </summary>
    public static class RobotoWidgetHelper
    {
        private static readonly Dictionary<RobotoTypeface, Typeface> Typefaces = new Dictionary<RobotoTypeface, Typeface>();

        public static Typeface GetRobotoTypeface(Context context, RobotoTypeface robotoTypeface)
        {
            lock (Typefaces)
            {
                // Only a miss creates a typeface; later calls for the same weight, from any
                // context, return the same cached instance.
                if (!Typefaces.TryGetValue(robotoTypeface, out var typeface))
                {
                    switch (robotoTypeface)
                    {
                        case RobotoTypeface.Medium:
                            typeface = Typeface.CreateFromAsset(context.Assets, "Fonts/Roboto-Medium.ttf");
                            break;
                        // The recursive call re-enters the lock on the same thread, which Monitor
                        // allows, and also caches Regular if it was not loaded yet.
                        case RobotoTypeface.Bold:
                            // No bold file is shipped; the regular face is emboldened.
                            typeface = Typeface.Create(GetRobotoTypeface(context, RobotoTypeface.Regular), TypefaceStyle.Bold);
                            break;
                        default:
                            typeface = Typeface.CreateFromAsset(context.Assets, "fonts/Roboto-Regular.ttf");
                            break;
                    }

                    Typefaces[robotoTypeface] = typeface;
                }

                return typeface;
            }
        }

        public static void SetRobotoTypeface(this TextView textView, RobotoTypeface robotoTypeface)
        {
            textView.SetTypeface(GetRobotoTypeface(textView.Context, robotoTypeface));
        }
    }
}
