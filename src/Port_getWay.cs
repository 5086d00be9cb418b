using System.Collections.Generic;

/// <summary>
/// Where each item can be got: the base_getWay rows of an award, by kind of place.
/// </summary>
public class Port_getWay : IPort
{
    /// <summary>
    /// The routes to the award ("i_1001"), each open once the player's level reaches its row's;
    /// null when there are none.
    /// </summary>
    public Dictionary<GetWayTo.GoToType, List<GetWayTo.GetWayToVo>> GetData(string award)
    {
        List<Base_getWay> rows = Singleton.Instance.DBH.dbManager.dbManager.Query<Base_getWay>("SELECT * FROM `base_getWay` WHERE `award`=?", award);
        if (rows.Count == 0)
        {
            return null;
        }
        Dictionary<GetWayTo.GoToType, List<GetWayTo.GetWayToVo>> dic = new Dictionary<GetWayTo.GoToType, List<GetWayTo.GetWayToVo>>();
        foreach (Base_getWay row in rows)
        {
            GetWayTo.GoToType type = (GetWayTo.GoToType)row.type;
            if (!dic.ContainsKey(type))
            {
                dic[type] = new List<GetWayTo.GetWayToVo>();
            }
            GetWayTo.GetWayToVo vo = new GetWayTo.GetWayToVo();
            vo.isOpen = DataPort.user.GetUser().lv >= row.lv;
            dic[type].Add(vo);
        }
        return dic;
    }

    public void Destroy()
    {
    }
}
