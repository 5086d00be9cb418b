/// <summary>
/// Message kinds with explicit values 0 to 2.
/// </summary>
public enum MsgType
{
    SysMsg = 0,
    OthersUserMsg = 1,
    UserMsg = 2
}
