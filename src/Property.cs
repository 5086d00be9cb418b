global using Config;
using System;
using System.Collections.Generic;
using LitJson;

namespace Config;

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
        set { values[PropertyField.Hp] = value; }
    }

    public float attack
    {
        get { return GetValue(PropertyField.Attack); }
        set { values[PropertyField.Attack] = value; }
    }

    public float pDef
    {
        get { return GetValue(PropertyField.PDef); }
        set { values[PropertyField.PDef] = value; }
    }

    public float mDef
    {
        get { return GetValue(PropertyField.MDef); }
        set { values[PropertyField.MDef] = value; }
    }

    public Property()
    {
    }

    /// <summary>
    /// An enemy's values from its row, each by its ratio.
    /// </summary>
    public Property(Base_enemy e, float hpR, float atkR, float defWR, float defMR) : this(e.hp * hpR, e.atk * atkR, e.defW * defWR, e.defM * defMR)
    {
    }

    /// <summary>
    /// A hero's values from its row, each by its ratio.
    /// </summary>
    public Property(Base_pet b, float hpR, float atkR, float defWR, float defMR) : this(b.hp * hpR, b.atk * atkR, b.defW * defWR, b.defM * defMR)
    {
    }

    /// <summary>
    /// A hero's values from its row, as they stand (isBase: the row's own, unraised).
    /// </summary>
    public Property(Base_pet b, bool isBase) : this(b, 1f, 1f, 1f, 1f)
    {
    }

    Property(float hp, float attack, float pDef, float mDef)
    {
        this.hp = hp;
        this.attack = attack;
        this.pDef = pDef;
        this.mDef = mDef;
    }

    public Property Copy()
    {
        return this * 1f;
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
    public void InitValueFromJson(string json, string prefix = "", bool isAdd = false, bool isClear = false)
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
    /// The values raised by the rates of another: each field times one plus its rate (a rate of
    /// 0.1 gives 110 %).
    /// </summary>
    public static Property operator *(Property property, Property rates)
    {
        Property result = property.Copy();
        foreach (KeyValuePair<PropertyField, float> pair in rates.values)
        {
            result.values[pair.Key] = result.GetValue(pair.Key) * (1f + pair.Value);
        }
        return result;
    }

    /// <summary>
    /// The sum of two sets of values, field by field.
    /// </summary>
    public static Property operator +(Property a, Property b)
    {
        Property result = a.Copy();
        foreach (KeyValuePair<PropertyField, float> pair in b.values)
        {
            result.values[pair.Key] = result.GetValue(pair.Key) + pair.Value;
        }
        return result;
    }

    /// <summary>
    /// The difference of two sets of values, field by field.
    /// </summary>
    public static Property operator -(Property a, Property b)
    {
        return a + b * -1f;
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
