/// <summary>
/// Tip dialog kinds: NORMAL as zero and RICH as one.
/// </summary>
public enum TipDialogVoType
{
    NORMAL,
    RICH
}
