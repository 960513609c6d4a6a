using System;

namespace FenleDor.Data.Validation
{
    /// <summary>
    /// Fails on a TimeSpan that is not a time of day (negative, or a day or more).
    /// </summary>
    public class TimeAttribute : ValidationAttribute
    {
        public override bool IsValid(string propertyName, object propertyValue, out string errorMessage)
        {
            var valid = !(propertyValue is TimeSpan time) || (time >= TimeSpan.Zero && time < TimeSpan.FromDays(1));

            return Result(valid, propertyName, "{0} is not a valid time", out errorMessage);
        }
    }
}
