using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// A set of fighting values by field (hp, attack, pDef, ...), read from a table's JSON
/// ({"hp":100,"attack":20}).
/// </summary>
public class Property
{
    private readonly Dictionary<PropertyField, float> values = new Dictionary<PropertyField, float>();

    public float hp
    {
        get { return GetValue(PropertyField.Hp); }
    }

    public float attack
    {
        get { return GetValue(PropertyField.Attack); }
    }

    public float pDef
    {
        get { return GetValue(PropertyField.PDef); }
    }

    public float mDef
    {
        get { return GetValue(PropertyField.MDef); }
    }

    public float GetValue(PropertyField field)
    {
        float value;
        return values.TryGetValue(field, out value) ? value : 0f;
    }

    /// <summary>
    /// The JSON key of a field: its name in lower camel case (PDef: "pDef").
    /// </summary>
    static string Key(PropertyField field)
    {
        string name = field.ToString();
        return char.ToLower(name[0]) + name.Substring(1);
    }

    /// <summary>
    /// Reads the fields named in the JSON (each key after the prefix); isAdd adds them to the
    /// values held, isClear first clears those.
    /// </summary>
    public void InitValueFromJson(string json, string prefix, bool isAdd, bool isClear)
    {
        if (isClear)
        {
            values.Clear();
        }
        if (string.IsNullOrEmpty(json))
        {
            return;
        }
        JsonData data = JsonMapper.ToObject(json);
        foreach (PropertyField field in Enum.GetValues(typeof(PropertyField)))
        {
            string key = prefix + Key(field);
            if (data.Contains(key))
            {
                float value = float.Parse(data[key].ToString());
                values[field] = isAdd ? GetValue(field) + value : value;
            }
        }
    }

    public static Property operator *(Property property, float n)
    {
        Property result = new Property();
        foreach (KeyValuePair<PropertyField, float> pair in property.values)
        {
            result.values[pair.Key] = pair.Value * n;
        }
        return result;
    }

    /// <summary>
    /// "name{separator}value" for each field held, in the order of the fields; isShowZero keeps
    /// the fields that are 0.
    /// </summary>
    public string[] ToStringArray(string separator, bool isShowZero)
    {
        List<string> list = new List<string>();
        foreach (PropertyField field in Enum.GetValues(typeof(PropertyField)))
        {
            float value = GetValue(field);
            if (value != 0f || isShowZero)
            {
                list.Add(GetFieldName(field) + separator + value);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// A field's name: the text whose id is the field's value.
    /// </summary>
    public static string GetFieldName(PropertyField field)
    {
        return Language.Get((int)field);
    }
}
