/*
 * Adds an extension telling whether a Guid equals Guid.Empty.
 */
using System;

namespace FenleDor
{
    public static class GuidEx
    {
        public static bool IsEmpty(this Guid guid)
        {
            return guid == Guid.Empty;
        }
    }
}
