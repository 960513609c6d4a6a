using Android.Graphics;

namespace FenleDor.Droid.Common
{
    /// <summary>
    /// A primary colour with the darker shade used for the status bar and the lighter one used for
    /// pressed states.
    /// </summary>
    public class MaterialPalette
    {
        public MaterialPalette(Color primaryColor)
        {
            PrimaryColor = primaryColor;
            PrimaryColorDark = Mix(primaryColor, 0, 0.2f);
            PrimaryColorLight = Mix(primaryColor, 255, 0.4f);
        }

        public Color PrimaryColor { get; }

        public Color PrimaryColorDark { get; }

        public Color PrimaryColorLight { get; }

        /// <summary>
        /// Moves each channel the given share of the way towards black (0) or white (255).
        /// </summary>
        private static Color Mix(Color color, int target, float share)
        {
            int Channel(byte value) => (int)(value + (target - value) * share);

            return new Color(Channel(color.R), Channel(color.G), Channel(color.B));
        }
    }
}
