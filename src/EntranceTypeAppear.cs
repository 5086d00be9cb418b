/// <summary>
/// Two appear styles numbered from 1; zero matches no member.
/// </summary>
public enum EntranceTypeAppear
{
    Grey = 1,
    Color = 2
}
