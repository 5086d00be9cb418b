/// <summary>
/// Wave tip kinds, from None as zero through SceneOver.
/// </summary>
public enum WaveTipType
{
    None,
    Warning,
    Next,
    Layer,
    Sneak,
    Go,
    SceneOver
}
