using System.Collections.Generic;
using LitJson;

/// <summary>
/// A stage's fights, read from its JSON: an array of fights, or one fight.
/// </summary>
public class FightJData
{
    public List<FightData> listFights = new List<FightData>();

    public FightJData(string json)
    {
        JsonData d = JsonMapper.ToObject(json);
        if (d.IsArray)
        {
            for (int i = 0; i < d.Count; i++)
            {
                listFights.Add(new FightData(d[i]));
            }
        }
        else
        {
            listFights.Add(new FightData(d));
        }
    }
}
