/// <summary>
/// A red-dot node: Port_RedMessage keeps a list of them, which no line fills or reads.
/// </summary>
public class ReadMessageNode
{
}
