namespace FenleDor.Data.Access
{
    /// <summary>
    /// A value stored in one column as its serialized text.
    /// </summary>
    public interface ISerialize
    {
        string Serialized { get; set; }
    }
}
