/// <summary>
/// Declares no members; implementing it only gives a type this name.
/// </summary>
public interface IFightEndType
{
}
