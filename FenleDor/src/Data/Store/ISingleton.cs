namespace FenleDor.Data.Store
{
    /// <summary>
    /// A type of which the store keeps exactly one row.
    /// </summary>
    public interface ISingleton
    {
    }
}
