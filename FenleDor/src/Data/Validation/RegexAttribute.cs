using System;
using System.Text.RegularExpressions;

namespace FenleDor.Data.Validation
{
    /// <summary>
    /// Validates whether a string complies with a specific pattern.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RegexAttribute : ValidationAttribute
    {
        public const string InvalidErrorMessageFormat = "{0} is invalid";

        /// <summary>
        /// Specifies the regular expression to use to determine whether a string
        ///  complies with a specific pattern.
        /// </summary>
        public string Pattern { get; set; }

        /// <summary>
        /// Gets or sets a value indicating the regular expression options.
        /// </summary>
        public RegexOptions Options { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegexAttribute"/> class.
        /// </summary>
        /// <param name="pattern">
        /// The regular expression pattern.
        /// </param>
        public RegexAttribute(string pattern)
        {
            Pattern = pattern;
            Options = RegexOptions.None;
        }

        public override bool IsValid(string propertyName, object propertyValue, out string errorMessage)
        {
            // A null value is matched as an empty string, so an optional pattern can accept it.
            var match = new Regex(Pattern, this.Options).IsMatch((string)propertyValue ?? "");

            if (!match)
            {
                // A custom message takes precedence; otherwise the message names the configured
                // property name, or the name passed in if none is set.
                errorMessage = ErrorMessage ?? string.Format(InvalidErrorMessageFormat, PropertyName ?? propertyName);

                return false;
            }

            errorMessage = string.Empty;
            return true;
        }
    }
}
