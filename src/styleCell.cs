/// <summary>
/// Contract for styled cells with a name, quality, info and picture url.
/// </summary>
public interface styleCell
{
    string name { get; set; }

    int quality { get; set; }

    string info { get; set; }

    string urlPic { get; set; }
}
