/// <summary>
/// The Go banner.
/// </summary>
public class WaveTipVo_go : WaveTipVo
{
    public WaveTipVo_go() : base(WaveTipType.Go)
    {
    }
}
