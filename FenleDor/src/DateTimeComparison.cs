namespace FenleDor
{
    /// <summary>
    /// How finely two dates are compared. Inclusive compares the exact instants; Day and Month
    /// compare only the calendar day or month. Range checks include both ends in every mode.
    /// </summary>
    public enum DateTimeComparison
    {
        Inclusive,
        Day,
        Month
    }
}
