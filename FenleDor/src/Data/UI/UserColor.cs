using System.Drawing;

namespace FenleDor.Data.UI
{
    /// <summary>
    /// A colour a user can give a subject or class, stored by its identifier.
    /// </summary>
    public class UserColor
    {
        public string Identifier { get; }

        public Color Color { get; }

        public int Argb => Color.ToArgb();

        /// <summary>
        /// Premium colours are offered only to users with the extended colours feature.
        /// </summary>
        public bool IsPremium { get; }

        public UserColor(string identifier, Color color, bool isPremium = false)
        {
            Identifier = identifier;
            Color = color;
            IsPremium = isPremium;
        }
    }
}
