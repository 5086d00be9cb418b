/// <summary>
/// Star alignments: Horizontal as zero and Vertical as one.
/// </summary>
public enum RiseAlignmentStar
{
    Horizontal,
    Vertical
}
