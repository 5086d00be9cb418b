using LitJson;

/// <summary>
/// The game's settings sent once at login (baseInit).
/// </summary>
public class Base_init
{
    public int actionMax { get; set; }
    public int renewActionTime { get; set; }
    public int gainSoulSpeed { get; set; }
    public int maxHeroSkill { get; set; }

    public Base_init(JsonData json)
    {
        JsonRow.Fill(this, json);
    }
}
