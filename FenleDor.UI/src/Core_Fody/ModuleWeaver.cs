using System;

namespace FenleDor.UI.Core_Fody
{
    /// <summary>
    /// Marker type recording which weaver versions processed this assembly; the constants are read
    /// as plain strings and nothing calls them.
    /// </summary>
    internal class ProcessedByFody
    {
        internal const string FodyVersion = "6.1.1.0";
        internal const string PropertyChanged = "3.2.8.0";
    }
}

namespace Microsoft.CodeAnalysis
{
    sealed class EmbeddedAttribute : Attribute
    {
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Used to specify a property, data type or method is read only.
    /// </summary>
    sealed class IsReadOnlyAttribute : Attribute
    {
    }
}
