/*
 * Binds the inherited HolidaysUpgrade steps to the 3.0 to 4.0 version range.
 */
using System;
using FenleDor.Versioning.Shared;

namespace FenleDor.Droid.Versioning
{
    public sealed class V3ToV4 : HolidaysUpgrade
    {
        public override Version FromVersion => new Version(3, 0);

        public override Version ToVersion => new Version(4, 0);
    }
}
