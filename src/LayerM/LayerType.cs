namespace LayerM
{
    /// <summary>
    /// A kind of the fight's objects whose drawing order the layer manager keeps: each is the name of
    /// the objects' layer.
    /// </summary>
    public enum LayerType
    {
        Role
    }
}
