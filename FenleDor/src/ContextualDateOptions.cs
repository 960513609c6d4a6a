/*
 * Values combine as bit flags; None is zero and sets nothing.
 */
using System;

namespace FenleDor
{
    [Flags]
    public enum ContextualDateOptions
    {
        None = 0,
        OmitYearWhenCurrent = 1
    }
}
