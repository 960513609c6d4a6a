using System;

namespace FenleDor.Data.Serialization
{
    /// <summary>
    /// If this attribute is specified on an enum, the value will serialize as a string,
    /// otherwise it will serialize as a number.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public class JsonEnumAttribute : Attribute
    {
        /// <summary>
        /// Defaults to true, so putting the attribute on without arguments makes the enum a string.
        /// </summary>
        public bool SerializeAsString { get; set; } = true;
    }
}
