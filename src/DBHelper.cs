using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads the game's base_* tables: rows by table, where and order.
/// </summary>
public class DBHelper
{
    public DBManager dbManager;

    public DBHelper()
    {
        string path = Path.Combine(Application.persistentDataPath, "game.db");
        bool created = !File.Exists(path);
        dbManager = new DBManager(path);
        if (created)
        {
            string schema = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, "schema.sql"));
            foreach (string statement in schema.Split(';'))
            {
                if (statement.Trim().Length > 0)
                {
                    dbManager.dbManager.Execute(statement);
                }
            }
        }
    }

    static string Sql(string table, string where, string order)
    {
        string sql = "SELECT * FROM `" + table + "`";
        if (!string.IsNullOrEmpty(where))
        {
            sql += " WHERE " + where;
        }
        if (!string.IsNullOrEmpty(order))
        {
            sql += " ORDER BY " + order;
        }
        return sql;
    }

    public List<T> SelectDB<T>(string table, string where, string order = "") where T : new()
    {
        return dbManager.dbManager.Query<T>(Sql(table, where, order));
    }

    public T SelectFirstDB<T>(string table, string where, string order = "") where T : new()
    {
        return dbManager.dbManager.QueryFirst<T>(Sql(table, where, order));
    }

    /// <summary>
    /// The row of that id, from the table named after the row class (Base_item: base_item).
    /// </summary>
    public T GetBaseData<T>(int id) where T : new()
    {
        return dbManager.dbManager.QueryFirst<T>("SELECT * FROM `" + typeof(T).Name.ToLower() + "` WHERE `id`=?", id);
    }

    /// <summary>
    /// The rows of a list of ids ("101,102"), in its order; an empty list for none.
    /// </summary>
    public List<T> GetBaseDataList<T>(string ids) where T : new()
    {
        List<T> list = new List<T>();
        foreach (string id in (ids ?? string.Empty).ToArray(',', true, true))
        {
            list.Add(GetBaseData<T>(int.Parse(id)));
        }
        return list;
    }
}
