using SimpleSQL;

/// <summary>
/// A stage's fight data (base_fight): data is the JSON of its fights.
/// </summary>
public class Base_fight
{
    private FightJData _jData;

    [PrimaryKey]
    public int id { get; set; }

    public string data { get; set; }

    public FightJData jData
    {
        get
        {
            if (_jData == null)
            {
                _jData = new FightJData(data);
            }
            return _jData;
        }
    }
}
