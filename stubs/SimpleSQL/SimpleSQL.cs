// Stand-in for the SimpleSQL plug-in: the manager, its query calls and the table rows, handing on
// to sqlite-net (SQLitePCLRaw for the untyped QueryGeneric).
using System;
using System.Collections.Generic;
using SQLite;
using SQLitePCL;

namespace SimpleSQL
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class PrimaryKeyAttribute : Attribute
    {
    }

    public class SimpleDataColumn
    {
        public string name;
    }

    public class SimpleDataRow
    {
        public object[] fields;
    }

    public class SimpleDataTable
    {
        public List<SimpleDataColumn> columns = new List<SimpleDataColumn>();
        public List<SimpleDataRow> rows = new List<SimpleDataRow>();
    }

    /// <summary>
    /// Made from a file path here, whereas the plug-in's manager is a Unity component set up in the
    /// Inspector.
    /// </summary>
    public class SimpleSQLManager
    {
        readonly SQLiteConnection connection;

        public SimpleSQLManager(string databasePath)
        {
            connection = new SQLiteConnection(databasePath);
        }

        public List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            return connection.Query<T>(sql, args);
        }

        public T QueryFirst<T>(string sql, params object[] args) where T : new()
        {
            var rows = connection.Query<T>(sql, args);
            return rows.Count > 0 ? rows[0] : default(T);
        }

        public int Execute(string sql, params object[] args)
        {
            return connection.Execute(sql, args);
        }

        /// <summary>Rows as plain values, with the column names.</summary>
        public SimpleDataTable QueryGeneric(string sql, params object[] args)
        {
            var table = new SimpleDataTable();
            if (raw.sqlite3_prepare_v2(connection.Handle, sql, out sqlite3_stmt stmt) != raw.SQLITE_OK)
                throw SQLiteException.New((SQLite3.Result)raw.sqlite3_errcode(connection.Handle), raw.sqlite3_errmsg(connection.Handle).utf8_to_string());
            using (stmt)
            {
                for (int i = 0; i < args.Length; i++)
                    Bind(stmt, i + 1, args[i]);
                int n = raw.sqlite3_column_count(stmt);
                for (int c = 0; c < n; c++)
                    table.columns.Add(new SimpleDataColumn { name = raw.sqlite3_column_name(stmt, c).utf8_to_string() });
                while (raw.sqlite3_step(stmt) == raw.SQLITE_ROW)
                {
                    var fields = new object[n];
                    for (int c = 0; c < n; c++)
                        fields[c] = Value(stmt, c);
                    table.rows.Add(new SimpleDataRow { fields = fields });
                }
            }
            return table;
        }

        static void Bind(sqlite3_stmt stmt, int index, object value)
        {
            switch (value)
            {
                case null:
                    raw.sqlite3_bind_null(stmt, index);
                    break;
                case int or long or bool:
                    raw.sqlite3_bind_int64(stmt, index, Convert.ToInt64(value));
                    break;
                case float or double:
                    raw.sqlite3_bind_double(stmt, index, Convert.ToDouble(value));
                    break;
                default:
                    raw.sqlite3_bind_text(stmt, index, value.ToString());
                    break;
            }
        }

        static object Value(sqlite3_stmt stmt, int c)
        {
            switch (raw.sqlite3_column_type(stmt, c))
            {
                case raw.SQLITE_INTEGER:
                    return raw.sqlite3_column_int64(stmt, c);
                case raw.SQLITE_FLOAT:
                    return raw.sqlite3_column_double(stmt, c);
                case raw.SQLITE_NULL:
                    return null;
                default:
                    return raw.sqlite3_column_text(stmt, c).utf8_to_string();
            }
        }
    }
}
