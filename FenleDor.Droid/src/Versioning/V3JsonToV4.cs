using System;
using FenleDor.Versioning.Shared;

namespace FenleDor.Droid.Versioning
{
    /// <summary>
    /// Upgrade step from 3.0, which kept its data in JSON files, to 4.0, which keeps it in SQLite;
    /// the migration itself comes from JsonToSQLite.
    /// </summary>
    public sealed class V3JsonToV4 : JsonToSQLite
    {
        public override Version FromVersion => new Version(3, 0);

        public override Version ToVersion => new Version(4, 0);
    }
}
