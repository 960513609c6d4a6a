/*
 * Maps colour identifiers to a fixed palette of named colours, and holds four fixed state colours.
 * GetColor first normalizes its input with NormalizeColorIdentifier, which also turns a hex code
 * into a palette identifier. It then searches the palette as filtered by GetColors and falls back
 * to grey. GetColors leaves out premium entries when premium colours are not allowed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace FenleDor.Data.UI
{
    /// <summary>
    /// The palette of user colours and the fixed state colours.
    /// </summary>
    public static class UserColors
    {
        public static readonly Color Okay = Color.FromArgb(0x4C, 0xAF, 0x50);
        public static readonly Color Warning = Color.FromArgb(0xFF, 0xA0, 0x00);
        public static readonly Color Attention = Color.FromArgb(0xF4, 0x43, 0x36);
        public static readonly Color Todo = Color.FromArgb(0x21, 0x96, 0xF3);

        private static readonly UserColor[] Palette =
        {
            new UserColor("red", Color.FromArgb(0xF4, 0x43, 0x36)),
            new UserColor("orange", Color.FromArgb(0xFF, 0x98, 0x00)),
            new UserColor("yellow", Color.FromArgb(0xFF, 0xEB, 0x3B)),
            new UserColor("green", Color.FromArgb(0x4C, 0xAF, 0x50)),
            new UserColor("teal", Color.FromArgb(0x00, 0x96, 0x88)),
            new UserColor("blue", Color.FromArgb(0x21, 0x96, 0xF3)),
            new UserColor("indigo", Color.FromArgb(0x3F, 0x51, 0xB5)),
            new UserColor("purple", Color.FromArgb(0x9C, 0x27, 0xB0)),
            new UserColor("pink", Color.FromArgb(0xE9, 0x1E, 0x63)),
            new UserColor("brown", Color.FromArgb(0x79, 0x55, 0x48)),
            new UserColor("grey", Color.FromArgb(0x9E, 0x9E, 0x9E)),
            new UserColor("lime", Color.FromArgb(0xCD, 0xDC, 0x39), true),
            new UserColor("amber", Color.FromArgb(0xFF, 0xC1, 0x07), true),
            new UserColor("cyan", Color.FromArgb(0x00, 0xBC, 0xD4), true),
            new UserColor("light-blue", Color.FromArgb(0x03, 0xA9, 0xF4), true),
            new UserColor("deep-purple", Color.FromArgb(0x67, 0x3A, 0xB7), true),
            new UserColor("deep-orange", Color.FromArgb(0xFF, 0x57, 0x22), true),
            new UserColor("blue-grey", Color.FromArgb(0x60, 0x7D, 0x8B), true)
        };

        public static IEnumerable<UserColor> GetColors(bool canUsePremium)
        {
            // With canUsePremium true, all 18 entries come back in palette order; otherwise only
            // those whose IsPremium is false.
            return Palette.Where(x => canUsePremium || !x.IsPremium);
        }

        /// <summary>
        /// The palette colour of an identifier; an unknown identifier, or a premium one the user
        /// may not use, gives grey.
        /// </summary>
        public static UserColor GetColor(string identifier, bool canUsePremium)
        {
            var id = NormalizeColorIdentifier(identifier);

            // The match is exact on the normalized id, so " Blue " finds blue, while "lime" with
            // canUsePremium false finds nothing and gives grey; Single finds the one grey entry.
            return GetColors(canUsePremium).FirstOrDefault(x => x.Identifier == id)
                ?? Palette.Single(x => x.Identifier == "grey");
        }

        /// <summary>
        /// Lower-cases and trims an identifier; a hex code ("#2196F3") of a palette colour becomes
        /// that colour's identifier. Null gives an empty string.
        /// </summary>
        public static string NormalizeColorIdentifier(string identifier)
        {
            var id = (identifier ?? string.Empty).Trim().ToLowerInvariant();

            if (id.StartsWith("#") && int.TryParse(id.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out var rgb))
            {
                // Only the low 24 bits are compared, so alpha is ignored: "#2196f3" and an
                // eight-digit code with alpha both give blue. A hex code of no palette colour is
                // returned lowered, and GetColor then gives grey.
                return Palette.FirstOrDefault(x => (x.Color.ToArgb() & 0xFFFFFF) == (rgb & 0xFFFFFF))?.Identifier ?? id;
            }

            return id;
        }
    }
}
