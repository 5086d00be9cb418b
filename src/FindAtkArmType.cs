/// <summary>
/// Kinds of attack-arm finding, numbered implicitly from zero.
/// </summary>
public enum FindAtkArmType
{
    Ridicule,
    AtkValidTimeEnd,
    FollowAtk,
    Follow,
    Help,
    Focus,
    Common
}
