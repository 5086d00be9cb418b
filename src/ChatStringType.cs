/// <summary>
/// Kinds of chat string parts, numbered implicitly from zero.
/// </summary>
public enum ChatStringType
{
    Time,
    Vip,
    MyName,
    MyMsg,
    OtherName,
    OtherMsg,
    SysName,
    SysMsg,
    GuildDice,
    Lv
}
