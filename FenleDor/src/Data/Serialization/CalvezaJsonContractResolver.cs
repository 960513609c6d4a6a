/*
 * Tells Newtonsoft.Json how to name and convert members: property names become snake_case, and
 * enums may get a string converter. Default shares one lazily built resolver that writes enums as
 * strings. For an enum type, DayOfWeek always stays numeric, a JsonEnumAttribute on the type
 * overrides the resolver-wide choice, and other enums follow SerializeEnumsAsStrings.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace FenleDor.Data.Serialization
{
    public class CalvezaJsonContractResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
    {
        private static readonly Lazy<CalvezaJsonContractResolver> _instance = new Lazy<CalvezaJsonContractResolver>(() => new CalvezaJsonContractResolver());
        private static readonly Lazy<Regex> UnderscoreRegex = new Lazy<Regex>(() => new Regex("([A-Z])([A-Z][a-z])|([a-z0-9])([A-Z0-9])"));

        public static CalvezaJsonContractResolver Default => _instance.Value;

        public bool SerializeEnumsAsStrings { get; } = true;

        public CalvezaJsonContractResolver() { }

        public CalvezaJsonContractResolver(bool serializeEnumsAsStrings)
        {
            this.SerializeEnumsAsStrings = serializeEnumsAsStrings;
        }

        protected override string ResolvePropertyName(string propertyName)
        {
            // An underscore goes between a lower-case letter or digit and a following capital or
            // digit, and before the last capital of a run that is followed by lower case; the
            // groups of the branch that did not match are empty. SchoolLogo gives school_logo, and
            // HTMLParser gives html_parser.
            return UnderscoreRegex.Value.Replace(propertyName, "$1$3_$2$4").ToLower();
        }

        protected override JsonContract CreateContract(Type objectType)
        {
            var contract = base.CreateContract(objectType);
            var objectTypeInfo = objectType.GetTypeInfo();

            if (objectTypeInfo.IsEnum)
            {
                bool serializeEnumAsString = this.SerializeEnumsAsStrings;

                if (objectType == typeof (DayOfWeek))
                    serializeEnumAsString = false;
                else
                {
                    var jsonEnumAttr = objectTypeInfo.GetCustomAttribute<JsonEnumAttribute>();

                    if (jsonEnumAttr != null)
                    {
                        serializeEnumAsString = jsonEnumAttr.SerializeAsString;
                    }
                }

                if (serializeEnumAsString)
                {
                    contract.Converter = new StringEnumConverter();
                }
            }

            return contract;
        }
    }
}
