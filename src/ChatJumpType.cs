/// <summary>
/// Chat jump targets, with NOT as the zero default.
/// </summary>
public enum ChatJumpType
{
    NOT,
    GUILD,
    PRIVATE,
    NOTICE
}
