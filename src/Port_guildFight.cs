using LitJson;

/// <summary>
/// Guild fight broadcasts (GuildFight pushes). No file reads a column of these rows, so nothing
/// is kept.
/// </summary>
public class Port_guildFight : IPort
{
    public void LoadRadioData(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
