namespace FenleDor.Data.Validation
{
    /// <summary>
    /// Fails on a string longer than MaxLength; null passes.
    /// </summary>
    public class StringLengthAttribute : ValidationAttribute
    {
        public int MaxLength { get; set; }

        public override bool IsValid(string propertyName, object propertyValue, out string errorMessage)
        {
            var valid = !(propertyValue is string s) || s.Length <= MaxLength;

            return Result(valid, propertyName, "{0} must be {1} characters or fewer", out errorMessage, MaxLength);
        }
    }
}
