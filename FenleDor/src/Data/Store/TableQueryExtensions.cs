using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;

namespace FenleDor.Data.Store
{
    public static class TableQueryExtensions
    {
        /// <summary>
        /// Runs the query off the calling thread, holding the connection's lock.
        /// </summary>
        public static Task<List<T>> ToListAsync<T>(this TableQuery<T> query)
        {
            return System.Threading.Tasks.Task.Run(() =>
            {
                using (((SQLiteConnectionWithLock)query.Connection).Lock())
                {
                    return query.ToList();
                }
            });
        }
    }
}
