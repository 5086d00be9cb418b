/// <summary>
/// Views kept hidden to be shown again without being made anew.
/// </summary>
public static class UICache
{
    /// <summary>
    /// Lets the kept views go before a fight loads: no view is kept, so there is none.
    /// </summary>
    public static void ClearCache()
    {
    }
}
