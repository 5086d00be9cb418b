/// <summary>
/// Layout directions: Horizontal as zero and Vertical as one.
/// </summary>
public enum TypeLayout
{
    Horizontal,
    Vertical
}
