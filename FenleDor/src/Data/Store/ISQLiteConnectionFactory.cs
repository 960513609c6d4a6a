using SQLite;

namespace FenleDor.Data.Store
{
    /// <summary>
    /// Opens the app's SQLite database; a platform registers one that knows where the file lives.
    /// </summary>
    public interface ISQLiteConnectionFactory
    {
        SQLiteAsyncConnection GetAsyncConnection(string databaseName);
    }
}
