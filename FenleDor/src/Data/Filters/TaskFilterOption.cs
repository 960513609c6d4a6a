/*
 * Task filter choices; TaskFilter has predicates for current and past tasks.
 */
namespace FenleDor.Data.Filters
{
    public enum TaskFilterOption
    {
        Current,
        Past,
        Incomplete
    }
}
