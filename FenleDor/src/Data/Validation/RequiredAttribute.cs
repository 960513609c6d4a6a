using System;
using System.Collections;

namespace FenleDor.Data.Validation
{
    /// <summary>
    /// Fails on null, a blank string, an empty collection or a flags enum with no flag set.
    /// </summary>
    public class RequiredAttribute : ValidationAttribute
    {
        public override bool IsValid(string propertyName, object propertyValue, out string errorMessage)
        {
            var valid = propertyValue switch
            {
                null => false,
                string s => !string.IsNullOrWhiteSpace(s),
                ICollection c => c.Count > 0,
                Enum e when e.GetType().IsDefined(typeof(FlagsAttribute), false) => Convert.ToInt64(e) != 0,
                _ => true
            };

            return Result(valid, propertyName, "{0} is required", out errorMessage);
        }
    }
}
