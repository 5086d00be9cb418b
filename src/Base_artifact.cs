using SimpleSQL;

/// <summary>
/// An artifact (base_artifact): its name, the copy that unlocks it and the lines of its unlock movie.
/// </summary>
public class Base_artifact
{
    [PrimaryKey]
    public int id { get; set; }
    public string name { get; set; }
    public int param { get; set; }
    public string content { get; set; }

    /// <summary>
    /// The movie's lines, one per line of content.
    /// </summary>
    public string[] listContent
    {
        get { return content.Split('\n'); }
    }
}
