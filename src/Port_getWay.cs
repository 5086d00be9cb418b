using System.Collections.Generic;
using LitJson;

/// <summary>
/// Where each item can be got: the routes the server sends ("getWays": award, kind of place, the
/// level it opens at), by kind of place.
/// </summary>
public class Port_getWay : IPort
{
    private readonly List<JsonData> routes = new List<JsonData>();

    /// <summary>
    /// Takes the routes of the reply's "getWays".
    /// </summary>
    public void Load(JsonData reply)
    {
        routes.Clear();
        JsonData ways = reply["getWays"];
        for (int i = 0; i < ways.Count; i++)
        {
            routes.Add(ways[i]);
        }
    }

    /// <summary>
    /// The routes to the award ("i_1001"), each open once the player's level reaches its own; null
    /// when there are none.
    /// </summary>
    public Dictionary<GetWayTo.GoToType, List<GetWayTo.GetWayToVo>> GetData(string award)
    {
        Dictionary<GetWayTo.GoToType, List<GetWayTo.GetWayToVo>> dic = null;
        foreach (JsonData route in routes)
        {
            if (route["award"].ToString() != award)
            {
                continue;
            }
            if (dic == null)
            {
                dic = new Dictionary<GetWayTo.GoToType, List<GetWayTo.GetWayToVo>>();
            }
            GetWayTo.GoToType type = (GetWayTo.GoToType)(int)route["type"];
            if (!dic.ContainsKey(type))
            {
                dic[type] = new List<GetWayTo.GetWayToVo>();
            }
            GetWayTo.GetWayToVo vo = new GetWayTo.GetWayToVo();
            vo.isOpen = DataPort.user.GetUser().lv >= (int)route["lv"];
            dic[type].Add(vo);
        }
        return dic;
    }

    /// <summary>
    /// Whether a copy (stage) open to the player gives the award.
    /// </summary>
    public bool GetDataOpenCopy(string award)
    {
        Dictionary<GetWayTo.GoToType, List<GetWayTo.GetWayToVo>> dic = GetData(award);
        return dic != null && dic.ContainsKey(GetWayTo.GoToType.Copy) && dic[GetWayTo.GoToType.Copy].Exists(d => d.isOpen);
    }

    public void Destroy()
    {
        routes.Clear();
    }
}
