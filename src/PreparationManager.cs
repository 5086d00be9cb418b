/// <summary>
/// The objects made ahead for a fight from its preparation list (GameInfo.resourcesPreparation).
/// </summary>
public static class PreparationManager
{
    /// <summary>
    /// Lets the prepared objects go when the fight ends: an object is made from its layout when it is
    /// first used, so none is made ahead and there is none to let go.
    /// </summary>
    public static void Clean(bool isDestroy)
    {
    }
}
