using System.Collections.Generic;

/// <summary>
/// A hero's skill: which skill (sid) at which level, on which hero (pid).
/// </summary>
public class User_skill
{
    public int id;
    public int pid;
    public int sid;
    public int lv;
    /// <summary>
    /// Its slot: 1 to 3 on the skill bar, 5 for the mount's, 0 for none.
    /// </summary>
    public int equip;
    private Base_skill baseSkill;

    public User_skill(int id, int pid, int sid, int lv)
    {
        this.id = id;
        this.pid = pid;
        this.sid = sid;
        this.lv = lv;
    }

    public Base_skill BaseSkill
    {
        get
        {
            if (baseSkill == null)
            {
                baseSkill = Singleton.Instance.DBH.GetBaseData<Base_skill>(sid);
            }
            return baseSkill;
        }
    }

    /// <summary>
    /// The buffs its skill gives (the skill's buffIds).
    /// </summary>
    public List<User_skill_buff> UserSkillBuffs
    {
        get
        {
            List<User_skill_buff> list = new List<User_skill_buff>();
            if (!string.IsNullOrEmpty(BaseSkill.buffIds))
            {
                foreach (int bid in BaseSkill.listBuffs)
                {
                    list.Add(new User_skill_buff(bid));
                }
            }
            return list;
        }
    }

    public string Info
    {
        get { return BaseSkill.info; }
    }
}
