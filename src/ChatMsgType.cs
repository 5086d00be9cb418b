/// <summary>
/// Chat message origins: own, others and system, from zero.
/// </summary>
public enum ChatMsgType
{
    MyMsg,
    OtherMsg,
    SysMsg
}
