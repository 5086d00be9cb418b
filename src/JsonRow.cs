using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LitJson;

/// <summary>
/// Fills the ports' rows from the server's JSON: each key sets the row's property of that name.
/// </summary>
public static class JsonRow
{
    /// <summary>
    /// Keys the row has no property for are passed over, and properties the JSON lacks keep their
    /// values. Values go through ToString, as the rows' own SetData do; a list column ("0,1,1")
    /// splits on ','.
    /// </summary>
    public static T Fill<T>(T row, JsonData json)
    {
        foreach (string key in json.Keys)
        {
            PropertyInfo property = typeof(T).GetProperty(key);
            if (property == null || !property.CanWrite)
            {
                continue;
            }
            string text = json[key].ToString();
            Type type = property.PropertyType;
            object value = type == typeof(string[]) ? Strings(json[key], text) : type == typeof(string) ? text : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            property.SetValue(row, value);
        }
        return row;
    }

    /// <summary>
    /// A list column: a JSON array's entries (a hero's godGem, one comma list a god), or a text
    /// split on ','.
    /// </summary>
    static string[] Strings(JsonData json, string text)
    {
        if (!json.IsArray)
        {
            return text.Split(',');
        }
        string[] list = new string[json.Count];
        for (int i = 0; i < json.Count; i++)
        {
            list[i] = json[i].ToString();
        }
        return list;
    }

    /// <summary>
    /// One new row for each entry of a JSON array (or object).
    /// </summary>
    public static List<T> List<T>(JsonData json) where T : new()
    {
        List<T> list = new List<T>();
        for (int i = 0; i < json.Count; i++)
        {
            list.Add(Fill(new T(), json[i]));
        }
        return list;
    }

    /// <summary>
    /// Each entry updates the row of list with the same key, or is added as a new row.
    /// </summary>
    public static void Merge<T>(List<T> list, JsonData json, Func<T, int> key) where T : new()
    {
        for (int i = 0; i < json.Count; i++)
        {
            T row = Fill(new T(), json[i]);
            int index = list.FindIndex(d => key(d) == key(row));
            if (index == -1)
            {
                list.Add(row);
            }
            else
            {
                Fill(list[index], json[i]);
            }
        }
    }
}
