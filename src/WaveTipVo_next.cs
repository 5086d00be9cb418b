/// <summary>
/// The Next banner.
/// </summary>
public class WaveTipVo_next : WaveTipVo
{
    public int wave;

    public WaveTipVo_next() : base(WaveTipType.Next)
    {
    }
}
