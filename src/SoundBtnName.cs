/// <summary>
/// Sound button names: Click as zero, Disable as one.
/// </summary>
public enum SoundBtnName
{
    Click = 0,
    Disable = 1
}
