namespace FenleDor.UI.Services
{
    /// <summary>
    /// Hands the item being edited on one input screen to the sub-screen that edits a part of it
    /// (a class to its time, a year to its term).
    /// </summary>
    public interface IInputCacheService<T>
    {
        T GetItem();

        void SetItem(T item);
    }
}
