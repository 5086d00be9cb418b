/// <summary>
/// One part of a loading screen's progress, 0 to 100.
/// </summary>
public class LoadingProgressInfo
{
    /// <summary>
    /// Custom: the part's owner sets its progress.
    /// </summary>
    public enum ProgressType
    {
        Custom
    }

    public float customProgress;
}
