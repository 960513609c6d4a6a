namespace FenleDor.UI.ViewModels
{
    /// <summary>
    /// A screen whose list can be narrowed by a search query.
    /// </summary>
    public interface ISearchable
    {
        void ClearQuery();
    }
}
