/// <summary>
/// Role appear positions: Left as zero and Middle as one.
/// </summary>
public enum RoleAppearPos
{
    Left,
    Middle
}
