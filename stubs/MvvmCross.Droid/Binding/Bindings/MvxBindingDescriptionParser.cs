// Part of the MvvmCross binding stand-in, written for this project: reads MvxBind text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// Reads "Target Source; Target Converter(Source[, Parameter]); Target Source, Converter=Name,
    /// ConverterParameter=X, FallbackValue=Y, Mode=TwoWay". Quotes around values are dropped.
    /// </summary>
    internal static class MvxBindingDescriptionParser
    {
        public static IEnumerable<MvxBindingDescription> Parse(string text)
        {
            return text.Split(';').Select(part => part.Trim()).Where(part => part.Length > 0).Select(ParseOne);
        }

        private static MvxBindingDescription ParseOne(string text)
        {
            var space = text.IndexOfAny(new[] { ' ', '\t' });
            var description = new MvxBindingDescription { TargetName = space < 0 ? text : text.Substring(0, space) };
            var source = space < 0 ? string.Empty : text.Substring(space + 1).Trim();

            var parts = SplitTopLevel(source);
            ReadSource(description, parts[0]);

            foreach (var option in parts.Skip(1))
            {
                var equals = option.IndexOf('=');
                var value = Unquote(option.Substring(equals + 1));

                switch (option.Substring(0, equals).Trim())
                {
                    case "Converter":
                        description.ConverterName = value;
                        break;
                    case "ConverterParameter":
                        // Option values are kept as unquoted strings here, so ConverterParameter=1
                        // or FallbackValue=true give the strings "1" and "true", whereas
                        // MvvmCross's parser reads unquoted numbers and booleans as typed values.
                        description.ConverterParameter = value;
                        break;
                    case "FallbackValue":
                        description.FallbackValue = value;
                        break;
                    case "Mode":
                        description.Mode = Enum.Parse<MvxBindingMode>(value);
                        break;
                }
            }

            return description;
        }

        /// <summary>
        /// A path, or Converter(Path[, Parameter]).
        /// </summary>
        private static void ReadSource(MvxBindingDescription description, string source)
        {
            var open = source.IndexOf('(');
            if (open < 0 || !source.EndsWith(")"))
            {
                description.SourcePath = source;
                return;
            }

            // Only one converter level is read, so in A(B(Path)) the source path becomes
            // "B(Path)", whereas MvvmCross's Tibet parser nests converter calls.
            description.ConverterName = source.Substring(0, open).Trim();
            var arguments = SplitTopLevel(source.Substring(open + 1, source.Length - open - 2));
            description.SourcePath = arguments[0];
            if (arguments.Count > 1) description.ConverterParameter = Unquote(arguments[1]);
        }

        /// <summary>
        /// Splits on commas outside brackets and quotes; each piece is trimmed.
        /// </summary>
        private static List<string> SplitTopLevel(string text)
        {
            var parts = new List<string>();
            var depth = 0;
            var quoted = false;
            var start = 0;

            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (c == '\'' || c == '"') quoted = !quoted;
                else if (!quoted && c == '(') depth++;
                else if (!quoted && c == ')') depth--;
                else if (!quoted && depth == 0 && c == ',')
                {
                    parts.Add(text.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }

            parts.Add(text.Substring(start).Trim());
            return parts;
        }

        private static string Unquote(string value)
        {
            value = value.Trim();
            return value.Length >= 2 && (value[0] == '\'' || value[0] == '"') && value[value.Length - 1] == value[0]
                ? value.Substring(1, value.Length - 2)
                : value;
        }
    }
}
