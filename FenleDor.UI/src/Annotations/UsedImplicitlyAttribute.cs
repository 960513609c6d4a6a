using System;

namespace FenleDor.UI.Annotations
{
    /// <summary>
    /// Marks a member that is used only through reflection or bindings, so it is not reported as
    /// unused.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }
}
