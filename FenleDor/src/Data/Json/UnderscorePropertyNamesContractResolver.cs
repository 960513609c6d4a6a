/*
 * Converts property names to lowercase, underscore-separated form for Newtonsoft.Json by
 * overriding the resolver's name lookup with one shared regex.
 */
using System;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Serialization;

namespace FenleDor.Data.Json
{
    public sealed class UnderscorePropertyNamesContractResolver : DefaultContractResolver
    {     
        #region Resgex

        /// <summary>
        /// The pattern is built on first use and shared by every instance, since the field is
        /// static.
        /// </summary>
        private static readonly Lazy<Regex> UnderscoreRegex = new Lazy<Regex>(() =>
        {
            return new Regex("([A-Z])([A-Z][a-z])|([a-z0-9])([A-Z0-9])");
        });

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="UnderscorePropertyNamesContractResolver"/> class.
        /// </summary>
        public UnderscorePropertyNamesContractResolver()
            : base()
        {
        }

        protected override string ResolvePropertyName(string propertyName)
        {
            // Groups in the unmatched alternative expand to empty, so "firstName" becomes
            // "first_name" and "HTMLParser" becomes "html_parser".
            return UnderscoreRegex
                .Value
                .Replace(propertyName, "$1$3_$2$4")
                .ToLower();
        }       
    }
}
