/// <summary>
/// A buff of a skill, by its base id.
/// </summary>
public class User_skill_buff
{
    public int bid;

    public User_skill_buff(int bid)
    {
        this.bid = bid;
    }

    public Base_skill_buff BaseSkillBuff
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_skill_buff>(bid); }
    }
}
