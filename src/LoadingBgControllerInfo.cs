/// <summary>
/// One part of a loading's progress, 0 to its share.
/// </summary>
public class LoadingBgControllerInfo
{
    public float customProgress;
    public float max;
}
