/// <summary>
/// The Sneak banner.
/// </summary>
public class WaveTipVo_sneak : WaveTipVo
{
    public WaveTipVo_sneak() : base(WaveTipType.Sneak)
    {
    }
}
