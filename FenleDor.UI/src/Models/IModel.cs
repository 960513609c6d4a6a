namespace FenleDor.UI.Models
{
    /// <summary>
    /// A list item that wraps an entity; Base is the entity.
    /// </summary>
    public interface IModel
    {
        object Base { get; }
    }
}
