using SimpleSQL;

public class Base_mission
{
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }
}
