using System.Collections.Generic;

namespace FenleDor.Data
{
    /// <summary>
    /// Two rows are the same entity when their Guids match, whatever the instances.
    /// </summary>
    public class EntityEqualityComparer : IEqualityComparer<BaseEntity>
    {
        public bool Equals(BaseEntity x, BaseEntity y)
        {
            if (ReferenceEquals(x, y)) return true;
            if (x == null || y == null) return false;

            return x.Guid == y.Guid;
        }

        public int GetHashCode(BaseEntity obj)
        {
            return obj.Guid.GetHashCode();
        }
    }
}
