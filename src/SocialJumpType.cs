/// <summary>
/// Social jump targets, with NOT as the zero default.
/// </summary>
public enum SocialJumpType
{
    NOT,
    ADDFRIEND,
    NOTICE,
    FLOWERRECOEDONE,
    FLOWERRECOEDTWO
}
