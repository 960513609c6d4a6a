/*
 * Whether a class happens once or repeats, with the explicit values 0 and 1.
 */
namespace FenleDor.Data
{
    public enum ClassType
    {
        OneOff = 0,
        Recurring = 1
    }
}
