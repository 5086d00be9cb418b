/// <summary>
/// Keys for number-to-string mappings, numbered implicitly from zero.
/// </summary>
public enum ENumber2String
{
    QUALITY_CH,
    QUALITY,
    CAREER,
    GROUP,
    DRESS_PART,
    GUILD_DUTY,
    RANK_LIST_INFO,
    CAREER_NAME
}
