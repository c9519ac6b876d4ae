/*
 * Hands out SQLite connections, sync or async, to one database file in the app's personal folder,
 * so data written through either kind is read by the other.
 */
using SQLite;
using System;

namespace consumomasivo_masivo_2019.Context
{
    public class DataContext
    {
        private readonly string dbPath;

        public DataContext()
        {
            dbPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DbConsumoMasivo.db3");
        }

        public SQLiteConnection CreateSyncDB()
        {
            // Each call opens a new connection that the caller owns and must close.
            return new SQLiteConnection(dbPath, true);
        }

        public SQLiteAsyncConnection CreateAsyncDB()
        {
            return new SQLiteAsyncConnection(dbPath, true);
        }
    }
}
