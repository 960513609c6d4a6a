/*
 * Implements the inclusive range rule: the value is widened to double and compared with both int
 * bounds.
 */
using System;

namespace FenleDor.Data.Validation
{
    /// <summary>
    /// Fails on a number outside Minimum to Maximum, both included; null passes.
    /// </summary>
    public class RangeAttribute : ValidationAttribute
    {
        public int Minimum { get; }

        public int Maximum { get; }

        public RangeAttribute(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public override bool IsValid(string propertyName, object propertyValue, out string errorMessage)
        {
            var value = propertyValue == null ? (double?)null : Convert.ToDouble(propertyValue);
            var valid = value == null || (Minimum <= value && value <= Maximum);

            return Result(valid, propertyName, "{0} must be between {1} and {2}", out errorMessage, Minimum, Maximum);
        }
    }
}
