/// <summary>
/// A hero's skill: which skill (sid) at which level, on which hero (pid).
/// </summary>
public class User_skill
{
    public int id;
    public int pid;
    public int sid;
    public int lv;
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

    public string Info
    {
        get { return BaseSkill.info; }
    }
}
