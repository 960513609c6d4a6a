using System;
using System.Collections;
using SQLite;

namespace FenleDor.Data.Store
{
    /// <summary>
    /// The async connection, plus the synchronous calls of the data upgrade: Lock, a synchronous
    /// Table (with <see cref="TableQueryExtensions.ToListAsync{T}"/> for async readers) and InsertAll.
    /// </summary>
    public class DataConnection : SQLiteAsyncConnection
    {
        public DataConnection(string databasePath) : base(databasePath)
        {
        }

        public IDisposable Lock() => GetConnection().Lock();

        public new TableQuery<T> Table<T>() where T : new() => GetConnection().Table<T>();

        public int InsertAll(IEnumerable objects, Type objType) => GetConnection().InsertAll(objects, objType);
    }
}
