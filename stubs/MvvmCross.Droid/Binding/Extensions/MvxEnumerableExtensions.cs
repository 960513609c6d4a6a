// Stand-in for MvvmCross's non-generic IEnumerable helpers, written for this project.
using System.Collections;
using System.Linq;

namespace MvvmCross.Binding.Extensions
{
    public static class MvxEnumerableExtensions
    {
        /// <summary>
        /// Zero for null.
        /// </summary>
        public static int Count(this IEnumerable enumerable)
        {
            return enumerable == null ? 0 : Enumerable.Count(enumerable.Cast<object>());
        }

        public static object ElementAt(this IEnumerable enumerable, int position)
        {
            return enumerable is IList list ? list[position] : Enumerable.ElementAt(enumerable.Cast<object>(), position);
        }

        /// <summary>
        /// The index of the first item equal to value, or -1.
        /// </summary>
        public static int GetPosition(this IEnumerable enumerable, object value)
        {
            var position = 0;
            foreach (var item in enumerable ?? Enumerable.Empty<object>())
            {
                if (Equals(item, value)) return position;
                position++;
            }

            return -1;
        }
    }
}
