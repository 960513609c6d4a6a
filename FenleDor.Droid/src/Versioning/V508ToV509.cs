/*
 * Binds the inherited SchoolLogoUpgrade steps to the 5.0.8 to 5.0.9 version range.
 */
using System;
using FenleDor.Versioning.Shared;

namespace FenleDor.Droid.Versioning
{
    public sealed class V508ToV509 : SchoolLogoUpgrade
    {
        public override Version FromVersion => new Version(5, 0, 8);

        public override Version ToVersion => new Version(5, 0, 9);
    }
}
