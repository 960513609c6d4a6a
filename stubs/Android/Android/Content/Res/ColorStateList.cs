// Stands in for Android.Content.Res.ColorStateList (Mono.Android): colours per view state set.
using System.Linq;
using Android.Graphics;

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        readonly int[][] _states;
        readonly int[] _colors;

        public ColorStateList(int[][] states, int[] colors)
        {
            _states = states;
            _colors = colors;
        }

        /// <summary>
        /// The last colour is used here; Android uses the colour of the last empty state set, or
        /// else the first colour.
        /// </summary>
        public int DefaultColor => _colors.Length == 0 ? 0 : _colors[_colors.Length - 1];

        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            for (var i = 0; i < _states.Length; i++)
                if (_states[i].All(s => s < 0 ? !stateSet.Contains(-s) : stateSet.Contains(s)))
                    return _colors[i];
            return defaultColor;
        }

        public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { new int[0] }, new int[] { color });
    }
}
