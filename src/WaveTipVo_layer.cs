/// <summary>
/// The Layer banner.
/// </summary>
public class WaveTipVo_layer : WaveTipVo
{
    public int layer;

    public WaveTipVo_layer() : base(WaveTipType.Layer)
    {
    }
}
