using System;

namespace FenleDor
{
    public static class VersionEx
    {
        /// <summary>
        /// Major.Minor, followed by the build and revision only where they are set, e.g. "2.1" or
        /// "2.1.3".
        /// </summary>
        public static string ToHumanString(this Version version)
        {
            var fieldCount = version.Revision > 0 ? 4 : version.Build > 0 ? 3 : 2;
            return version.ToString(fieldCount);
        }
    }
}
