using System.Collections.Generic;
using FenleDor.Data;

namespace FenleDor.UI.Models
{
    /// <summary>
    /// Two models are equal when they wrap the same entity (same Guid), so a reloaded copy
    /// replaces the one in a view.
    /// </summary>
    public class ModelBaseEqualityComparer<T> : IEqualityComparer<IModel> where T : BaseEntity
    {
        public bool Equals(IModel x, IModel y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;

            return ((T)x.Base).Guid == ((T)y.Base).Guid;
        }

        public int GetHashCode(IModel obj)
        {
            return ((T)obj.Base).Guid.GetHashCode();
        }
    }
}
