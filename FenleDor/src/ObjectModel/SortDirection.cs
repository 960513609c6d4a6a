/*
 * The order in which a sort runs: ascending or descending.
 */
namespace FenleDor.ObjectModel
{
    public enum SortDirection
    {
        Ascending,
        Descending
    }
}
