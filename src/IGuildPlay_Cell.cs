/// <summary>
/// These are methods, not properties, and each returns an int.
/// </summary>
public interface IGuildPlay_Cell
{
    int openfuncID();
    int openLv();
}
