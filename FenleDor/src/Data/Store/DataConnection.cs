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
        /// <summary>
        /// Opened without FullMutex, with which sqlite-net skips its lock: each call, and a whole
        /// transaction, then holds the lock, so no reader sees half a write (a class without its
        /// times).
        /// </summary>
        public DataConnection(string databasePath) : base(databasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create)
        {
        }

        public IDisposable Lock() => GetConnection().Lock();

        public new TableQuery<T> Table<T>() where T : new() => GetConnection().Table<T>();

        public int InsertAll(IEnumerable objects, Type objType) => GetConnection().InsertAll(objects, objType);
    }
}
