namespace Battle.Enum
{
    /// <summary>
    /// Whether a hit shakes the camera.
    /// </summary>
    public enum HitShakeType
    {
        None,
        Shake
    }
}
