/// <summary>
/// The daily notice.
/// </summary>
public static class Notice
{
    /// <summary>
    /// Opens the notice view under the parent.
    /// </summary>
    public static void Open(UnityEngine.Transform parent)
    {
        UIViewSwitcher.LoadToState(parent, "Notice", ViewState.Show);
    }
}
