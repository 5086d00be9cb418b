/// <summary>
/// The tips of the passive skills that go off in a fight; they go with it.
/// </summary>
public static class PassiveInfo
{
    /// <summary>
    /// Lets the fight's tips go: none is shown in a fight, so there is none to let go.
    /// </summary>
    public static void Destroy()
    {
    }
}
