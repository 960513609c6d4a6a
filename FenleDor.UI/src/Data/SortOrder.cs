/*
 * The direction of a sort: ascending or descending.
 */
namespace FenleDor.UI.Data
{
    public enum SortOrder
    {
        Ascending,
        Descending
    }
}
