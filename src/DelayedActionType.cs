/// <summary>
/// Kinds of delayed action, with None as the zero default.
/// </summary>
public enum DelayedActionType
{
    None,
    SlowMo,
    Cinematic,
    CameraOwner,
    FixedMirror,
    BlackEffect,
    HitFixedMirror
}
