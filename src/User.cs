/// <summary>
/// The player (user, updateUser): one row, updated key by key.
/// </summary>
public class User
{
    public int uid { get; set; }
    public string name { get; set; }
    public int lv { get; set; }
    public int vip { get; set; }
    public int spar { get; set; }
    public int gold { get; set; }
    public int food { get; set; }
    public int gift { get; set; }
    public int love { get; set; }
    public int roleId { get; set; }
    public int action { get; set; }
    public int buySkillTime { get; set; }
    public int conNum { get; set; }
    public int highNum { get; set; }
    public int createtime { get; set; }
    public int fight { get; set; }
    public int fightlv { get; set; }
    public bool firstCall { get; set; }
    public bool getFirst { get; set; }
    public int gid { get; set; }
    public int hitBoss { get; set; }
    public int maidNum { get; set; }
    public int pumpScore { get; set; }
    public int skillCount { get; set; }
    public int soul { get; set; }
    public int soulTime { get; set; }
    public int teachID { get; set; }
    public int totalCharge { get; set; }
    public int town { get; set; }
}
