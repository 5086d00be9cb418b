using LitJson;

/// <summary>
/// Chat (user_chat_guild, Chat pushes). No file reads a column of a chat message (guildChat is
/// only counted, and its row class is named nowhere), so nothing is kept.
/// </summary>
public class Port_chat : IPort
{
    public void LoadGuildChatData(JsonData json)
    {
    }

    public void Received(string type, JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
