/// <summary>
/// A banner shown before a wave: its kind, whether it loops, and whether it disappears at its end.
/// </summary>
public class WaveTipVo
{
    public WaveTipType type;
    public bool loop;
    public bool endDisappear = true;

    public WaveTipVo(WaveTipType type)
    {
        this.type = type;
    }
}
