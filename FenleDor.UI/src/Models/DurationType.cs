/*
 * The units a duration can be counted in, from minute to month.
 */
namespace FenleDor.UI.Models
{
    public enum DurationType
    {
        Minute,
        Hour,
        Day,
        Week,
        Month
    }
}
