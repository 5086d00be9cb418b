/// <summary>
/// A skill in a fight: the player's skill (us), its cooldown (cdMax, in seconds) and the cooldown
/// left at the start (cdRestFirst), a share cdR of the whole.
/// </summary>
public class SkillData
{
    public User_skill us;
    public float cdMax;
    public float cdRestFirst;

    public SkillData(User_skill us, float cdR = 1f)
    {
        this.us = us;
        cdMax = GameInfo.CDFormula(us.BaseSkill.cd, us.lv);
        cdRestFirst = cdMax * cdR;
    }
}
