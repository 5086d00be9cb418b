/// <summary>
/// Flower jump targets, numbered implicitly from zero.
/// </summary>
public enum SocialFlowerJumpType
{
    SOCIALNOTICE,
    SOCIALFLOWERONE,
    SOCIALFLOWERTWO
}
