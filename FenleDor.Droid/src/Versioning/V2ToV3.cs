/*
 * Binds the inherited TeacherSharingUpgrade steps to the 2.0 to 3.0 version range.
 */
using System;
using FenleDor.Versioning.Shared;

namespace FenleDor.Droid.Versioning
{
    public sealed class V2ToV3 : TeacherSharingUpgrade
    {
        public override Version FromVersion => new Version(2, 0);

        public override Version ToVersion => new Version(3, 0);
    }
}
