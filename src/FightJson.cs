using System.Globalization;
using LitJson;

/// <summary>
/// Reads the fight data's values: a missing key gives the default; 1 and 0 are true and false.
/// </summary>
public static class FightJson
{
    public static int Int(JsonData d, string key, int defaultValue)
    {
        return d.Contains(key) ? (int)Float(d, key, defaultValue) : defaultValue;
    }

    public static float Float(JsonData d, string key, float defaultValue)
    {
        return d.Contains(key) ? float.Parse(d[key].ToString(), CultureInfo.InvariantCulture) : defaultValue;
    }

    public static bool Bool(JsonData d, string key, bool defaultValue)
    {
        if (!d.Contains(key))
        {
            return defaultValue;
        }
        string text = d[key].ToString();
        return text == "1" || text.ToLower() == "true";
    }

    public static string Str(JsonData d, string key, string defaultValue)
    {
        return d.Contains(key) ? d[key].ToString() : defaultValue;
    }

    /// <summary>
    /// A list of numbers, as a JSON array or "1,2,3"; null when missing.
    /// </summary>
    public static float[] Floats(JsonData d, string key)
    {
        if (!d.Contains(key))
        {
            return null;
        }
        JsonData v = d[key];
        string[] parts = v.IsArray ? new string[v.Count] : v.ToString().ToArray(',', true, true);
        if (v.IsArray)
        {
            for (int i = 0; i < v.Count; i++)
            {
                parts[i] = v[i].ToString();
            }
        }
        float[] result = new float[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            result[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
        }
        return result;
    }
}
