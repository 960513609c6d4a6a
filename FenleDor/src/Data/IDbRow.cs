/*
 * A stored row identified by a settable Guid, which ClassTime marks as its primary key.
 */
using System;

namespace FenleDor.Data
{
    public interface IDbRow
    {
        Guid Guid { get; set; }
    }
}
