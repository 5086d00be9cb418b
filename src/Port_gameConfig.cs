using System.Collections.Generic;

/// <summary>
/// The game's tuning values: the base_gameConfig rows, a list of numbers ("0.5,1.2") by name.
/// </summary>
public class Port_gameConfig : IPort
{
    private readonly Dictionary<string, string[]> values = new Dictionary<string, string[]>();

    /// <summary>
    /// The value at the index of the named list; defaultValue when there is none.
    /// </summary>
    public float GetFloatValue(string name, int index, float defaultValue = 0f)
    {
        string[] list;
        if (!values.TryGetValue(name, out list))
        {
            Base_gameConfig row = Singleton.Instance.DBH.dbManager.dbManager.QueryFirst<Base_gameConfig>("SELECT * FROM `base_gameConfig` WHERE `name`=?", name);
            list = row == null ? new string[0] : row.value.ToArray(',', true, true);
            values[name] = list;
        }
        return index < list.Length ? float.Parse(list[index]) : defaultValue;
    }

    public void Destroy()
    {
        values.Clear();
    }
}
