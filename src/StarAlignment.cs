/// <summary>
/// Star alignments: Horizontal as zero and Vertical as one.
/// </summary>
public enum StarAlignment
{
    Horizontal,
    Vertical
}
