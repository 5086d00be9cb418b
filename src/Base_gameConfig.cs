using SimpleSQL;

/// <summary>
/// A tuning value of the game by name: a list of numbers.
/// </summary>
public class Base_gameConfig
{
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    public string value { get; set; }
}
