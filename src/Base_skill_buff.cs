/*
 * Skill buff row that takes its name, state and isSteel from the Base_skill_bufftype row whose id
 * equals this buff's type. That row is queried once on first need and cached; state is cached
 * separately and can be overridden per buff.
 */
using UnityEngine;
using System;
using LitJson;
using SimpleSQL;
[Serializable]
public class Base_skill_buff
{
    private Base_skill_bufftype _buffType;
    /// <summary>
    /// 9999 marks the state as not loaded; setting state to 9999 makes the next read reload it from
    /// the buff type row.
    /// </summary>
    private int _state = 9999;

    [PrimaryKey]
    public int id { get; set; }
    /// <summary>
    /// 技能类型
    /// </summary>
    public int type { get; set; }

    public string trigger { get; set; }

    public string data { get; set; }
    /// <summary>
    /// 时间（0无时间限制 -1本战斗有效 -2本回合有效 -3入场有效）
    /// </summary>
    public float time { get; set; }

    public string eff { get; set; }

    public string eff2 { get; set; }

    public string content { get; set; }
    /// <summary>
    /// 几率
    /// </summary>
    public float ratio { get; set; }

    /// <summary>
    /// 目标  0=自己 1=指定项 2=每项
    /// </summary>
    public int roleType { get; set; }

    /*实际处理属性**/
    private Base_skill_bufftype buffType
    {
        get
        {
            if (_buffType == null)
            {
                _buffType = Singleton.Instance.DBH.SelectFirstDB<Base_skill_bufftype>("base_skill_bufftype","id=" + type,string.Empty);
            }
            return _buffType;
        }
    }

    public string name { get { return buffType.name; } }

    public int state
    {
        get {
            if (_state == 9999) {
                _state = buffType.state;
            }
            return _state;
        }
        set { _state = value; }
    }

    public bool isSteel { get { return buffType.isSteel; } }
}
