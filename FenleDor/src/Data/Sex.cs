/*
 * Two values, Male and Female, numbered explicitly 0 and 1.
 */
namespace FenleDor.Data
{
    public enum Sex
    {
        Male = 0,
        Female = 1
    }
}
