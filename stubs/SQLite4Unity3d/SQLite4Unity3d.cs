// Stand-in for SQLite4Unity3d (sqlite-net under a Unity namespace): the database file and the SQL run
// through the NuGet package sqlite-net-pcl (namespace SQLite). sqlite-net only knows its own table
// attributes, so the tables of classes marked with these [PrimaryKey]/[AutoIncrement]/[Indexed] are made,
// filled and searched here (CreateTable, Insert, Update, Find); Query, Execute and ExecuteScalar are sqlite-net's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SQLite4Unity3d
{
    [Flags]
    public enum SQLiteOpenFlags
    {
        ReadWrite = 2, Create = 4,
        FullMutex = 0x10000,
        ProtectionComplete = 0x00100000,
    }

    public class SQLiteException : Exception
    {
        public SQLiteException(string message, Exception inner) : base(message, inner) { }
    }

    [AttributeUsage(AttributeTargets.Property)] public class PrimaryKeyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Property)] public class AutoIncrementAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Property)] public class IndexedAttribute : Attribute { }

    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks = false)
            : base(databasePath, (SQLite.SQLiteOpenFlags)openFlags, storeDateTimeAsTicks) { }

        /// <summary>The columns of a table: the public read/write properties of its class.</summary>
        sealed class Table
        {
            public string name;
            public PropertyInfo[] columns;
            public PropertyInfo pk;
            public bool autoIncrement;

            public static Table Of(Type type)
            {
                var t = new Table { name = type.Name };
                t.columns = type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToArray();
                t.pk = t.columns.FirstOrDefault(p => p.IsDefined(typeof(PrimaryKeyAttribute), true));
                t.autoIncrement = t.pk != null && t.pk.IsDefined(typeof(AutoIncrementAttribute), true);
                return t;
            }

            public IEnumerable<PropertyInfo> Written => columns.Where(c => !(autoIncrement && c == pk));
        }

        static string SqlType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string)) return "varchar";
            if (t == typeof(byte[])) return "blob";
            if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return "float";
            if (t == typeof(DateTime)) return "datetime";
            return "integer";
        }

        static string Q(string name) => "\"" + name + "\"";

        /// <summary>Creates the table of T and its indexes when missing; a database error comes as SQLite4Unity3d.SQLiteException.</summary>
        public new int CreateTable<T>(SQLite.CreateFlags createFlags = SQLite.CreateFlags.None)
        {
            var t = Table.Of(typeof(T));
            var cols = t.columns.Select(c => Q(c.Name) + " " + SqlType(c.PropertyType)
                + (c == t.pk ? " primary key" + (t.autoIncrement ? " autoincrement" : "") + " not null" : ""));
            try
            {
                int n = Execute("create table if not exists " + Q(t.name) + " (" + string.Join(", ", cols) + ")");
                foreach (var c in t.columns.Where(c => c.IsDefined(typeof(IndexedAttribute), true)))
                    Execute("create index if not exists " + Q(t.name + "_" + c.Name) + " on " + Q(t.name) + " (" + Q(c.Name) + ")");
                return n;
            }
            catch (SQLite.SQLiteException ex) { throw new SQLiteException(ex.Message, ex); }
        }

        /// <summary>Adds the row; an auto-increment key is read back into the object.</summary>
        public new int Insert(object obj)
        {
            var t = Table.Of(obj.GetType());
            var cols = t.Written.ToArray();
            int n = Execute("insert into " + Q(t.name) + " (" + string.Join(", ", cols.Select(c => Q(c.Name))) + ") values ("
                + string.Join(", ", cols.Select(_ => "?")) + ")", cols.Select(c => c.GetValue(obj)).ToArray());
            if (t.autoIncrement)
                t.pk.SetValue(obj, Convert.ChangeType(ExecuteScalar<long>("select last_insert_rowid()"), t.pk.PropertyType));
            return n;
        }

        /// <summary>Writes the row's columns where the primary key matches; returns the rows changed.</summary>
        public new int Update(object obj)
        {
            var t = Table.Of(obj.GetType());
            if (t.pk == null) throw new NotSupportedException("Cannot update " + t.name + ": it has no primary key");
            var cols = t.columns.Where(c => c != t.pk).ToArray();
            var args = cols.Select(c => c.GetValue(obj)).Append(t.pk.GetValue(obj)).ToArray();
            return Execute("update " + Q(t.name) + " set " + string.Join(", ", cols.Select(c => Q(c.Name) + " = ?"))
                + " where " + Q(t.pk.Name) + " = ?", args);
        }

        /// <summary>The row with that primary key, or null.</summary>
        public new T Find<T>(object pk) where T : new()
        {
            var t = Table.Of(typeof(T));
            if (t.pk == null) throw new NotSupportedException("Cannot find in " + t.name + ": it has no primary key");
            return Query<T>("select * from " + Q(t.name) + " where " + Q(t.pk.Name) + " = ? limit 1", pk).FirstOrDefault();
        }
    }
}
