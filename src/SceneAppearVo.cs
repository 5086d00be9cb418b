/// <summary>
/// How a fight's scene opens: the camera animation played first.
/// </summary>
public class SceneAppearVo
{
    public string cameraAnimator;
}
