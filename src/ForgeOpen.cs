/// <summary>
/// Forge tabs: COMPOSE as zero and DECOMPOSE as one.
/// </summary>
public enum ForgeOpen
{
    COMPOSE = 0,
    DECOMPOSE = 1
}
