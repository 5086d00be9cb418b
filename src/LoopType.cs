/// <summary>
/// Loop modes: loop as zero and pingPong as one.
/// </summary>
public enum LoopType
{
    loop,
    pingPong
}
