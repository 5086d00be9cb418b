/// <summary>
/// Goto targets for tips, numbered implicitly from zero.
/// </summary>
public enum TipGotoType
{
    GulfTreasure,
    Flower999,
    三国历练
}
