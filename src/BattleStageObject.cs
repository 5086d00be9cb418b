using Battle.Buff;
using UnityEngine;

/// <summary>
/// What stands on the battle stage and can hit or be hit: its fight data and its buffs.
/// </summary>
public class BattleStageObject : MonoBehaviour
{
    protected FightRoleVo _data;
    public readonly BuffController m_buffController = new BuffController();

    public FightRoleVo Data
    {
        get { return _data; }
    }
}
