using System;

namespace FenleDor.Net
{
    public static class UriHelper
    {
        /// <summary>
        /// Finds the first value of <paramref name="key"/> in a query string, with or without its
        /// leading '?', and unescapes it.
        /// </summary>
        public static bool TryGetQueryStringValue(string query, string key, out string value)
        {
            foreach (var pair in query.TrimStart('?').Split('&'))
            {
                var parts = pair.Split(new[] { '=' }, 2);

                if (Uri.UnescapeDataString(parts[0]) == key)
                {
                    value = parts.Length > 1 ? Uri.UnescapeDataString(parts[1].Replace('+', ' ')) : String.Empty;
                    return true;
                }
            }

            value = null;
            return false;
        }
    }
}
