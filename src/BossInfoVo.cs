/// <summary>
/// What the boss bar shows: name, hp of hpMax over hpNum bars, the hit recovery and the head picture.
/// </summary>
public class BossInfoVo
{
    public string name;
    public float hitRecover;
    public float hp;
    public float hpMax;
    public string urlPic;
    public int hpNum;
}
