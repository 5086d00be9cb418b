/// <summary>
/// Three directions, with Stop at value 1 between Left and Right.
/// </summary>
public enum Dir
{
    Left,
    Stop,
    Right
}
