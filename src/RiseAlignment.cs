/// <summary>
/// Two alignments: Horizontal as zero and Vertical as one.
/// </summary>
public enum RiseAlignment
{
    Horizontal,
    Vertical
}
