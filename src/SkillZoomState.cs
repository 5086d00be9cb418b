/// <summary>
/// Skill zoom states from Null through EndHold, numbered from zero.
/// </summary>
public enum SkillZoomState
{
    Null,
    StartZoom,
    StartHold,
    EndHold
}
