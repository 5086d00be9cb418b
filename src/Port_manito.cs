using LitJson;

/// <summary>
/// Truce cards (user_guild_manito, manitoList). No file reads a column of these rows, so
/// nothing is kept.
/// </summary>
public class Port_manito : IPort
{
    public void LoadManitoUser(JsonData json)
    {
    }

    public void LoadManitoList(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
