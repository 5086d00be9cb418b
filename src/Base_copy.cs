using System.Collections.Generic;
using SimpleSQL;

/// <summary>
/// A stage of the copies (base_copy): its name, scene, part, the stage after it, the power advised, its star missions
/// ("1,2,3"), its fight data (fid) and its fight's tune.
/// </summary>
public class Base_copy
{
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    public string scene { get; set; }

    public int type { get; set; }

    public int part { get; set; }

    public int nextPass { get; set; }

    public int fightAdvice { get; set; }

    public string starMission { get; set; }

    public int fid { get; set; }

    public string bgm { get; set; }

    public List<int> listStarMission
    {
        get { return new List<int>(System.Array.ConvertAll((starMission ?? string.Empty).ToArray(',', true, true), int.Parse)); }
    }

    public Base_fight fData
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_fight>(fid); }
    }
}
