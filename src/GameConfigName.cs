/// <summary>
/// The names of the tuning values (base_gameConfig) that the fight reads.
/// </summary>
public static class GameConfigName
{
    public const string RATIO_ATK_FIGHT = "RATIO_ATK_FIGHT";
    public const string RATIO2_ATK_FIGHT = "RATIO2_ATK_FIGHT";
    public const string RATIO_ADD_PVP = "RATIO_ADD_PVP";
    public const string RATIO_SKILL_CD = "RATIO_SKILL_CD";
    public const string RATIO_USER_SKILL_BUFF_START = "RATIO_USER_SKILL_BUFF_START";
}
