// Stand-in for SQLite4Unity3d (sqlite-net under a Unity namespace): hands on to the NuGet package
// sqlite-net-pcl (namespace SQLite). The connection, the open flags, the table attributes and the
// exception that the project names are given here under SQLite4Unity3d.
using System;

namespace SQLite4Unity3d
{
    [Flags]
    public enum SQLiteOpenFlags
    {
        ReadOnly = 1, ReadWrite = 2, Create = 4,
        NoMutex = 0x8000, FullMutex = 0x10000,
        SharedCache = 0x20000, PrivateCache = 0x40000,
        ProtectionComplete = 0x00100000,
    }

    public class SQLiteException : Exception
    {
        public SQLiteException(string message, Exception inner) : base(message, inner) { }
    }

    public class PrimaryKeyAttribute : SQLite.PrimaryKeyAttribute { }
    public class AutoIncrementAttribute : SQLite.AutoIncrementAttribute { }
    public class IndexedAttribute : SQLite.IndexedAttribute { }

    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks = false)
            : base(databasePath, (SQLite.SQLiteOpenFlags)openFlags, storeDateTimeAsTicks) { }

        /// <summary>Creates the table of T (or adds its missing columns); a database error comes as SQLite4Unity3d.SQLiteException.</summary>
        public new SQLite.CreateTableResult CreateTable<T>(SQLite.CreateFlags createFlags = SQLite.CreateFlags.None)
        {
            try { return base.CreateTable<T>(createFlags); }
            catch (SQLite.SQLiteException ex) { throw new SQLiteException(ex.Message, ex); }
        }
    }
}
