/// <summary>
/// The SceneOver banner.
/// </summary>
public class WaveTipVo_sceneOver : WaveTipVo
{
    public bool appear;

    public WaveTipVo_sceneOver(bool appear) : base(WaveTipType.SceneOver)
    {
        this.appear = appear;
    }
}
