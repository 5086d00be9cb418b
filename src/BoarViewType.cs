public enum BoarViewType
{
    /// <summary>
    /// None is the only member; its value 0 is also the default.
    /// </summary>
    None
}
