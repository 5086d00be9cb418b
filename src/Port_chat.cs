using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Chat (user_chat_guild, Chat pushes). No file reads a column of a chat message (guildChat is
/// only counted, and its row class is named nowhere), so guild messages are kept as they come,
/// and the others are only passed on to the listeners.
/// </summary>
public class Port_chat : IPort
{
    public List<JsonData> guildChat = new List<JsonData>();
    public Action<string> MyReceived;
    public Action<string> onReceivedFlower;
    public Action<string, string, string> onReceivedPrivate;
    public Action<string, string, int> onReceivedGuild;

    bool noticeNew;

    /// <summary>
    /// A notice has come in since the login.
    /// </summary>
    public bool isShowRed()
    {
        return noticeNew;
    }

    public void LoadGuildChatData(JsonData json)
    {
        guildChat.Clear();
        for (int i = 0; i < json.Count; i++)
        {
            guildChat.Add(json[i]);
        }
    }

    /// <summary>
    /// A pushed message of a ChatType: tells MyReceived the type, then a private one (uid, name,
    /// msg) onReceivedPrivate; a guild one (name, msg, vip) is kept and told onReceivedGuild;
    /// flowers received tell onReceivedFlower their count ("1" or "99"); a notice lights isShowRed.
    /// </summary>
    public void Received(string type, JsonData json)
    {
        if (MyReceived != null)
        {
            MyReceived(type);
        }
        switch (type)
        {
            case "privateChat":
                if (onReceivedPrivate != null)
                {
                    onReceivedPrivate(json["uid"].ToString(), json["name"].ToString(), json["msg"].ToString());
                }
                break;
            case "guildChat":
                guildChat.Add(json);
                if (onReceivedGuild != null)
                {
                    onReceivedGuild(json["name"].ToString(), json["msg"].ToString(), int.Parse(json["vip"].ToString()));
                }
                break;
            case "flower":
                if (onReceivedFlower != null)
                {
                    onReceivedFlower(json["num"].ToString());
                }
                break;
            case "noticeChat":
                noticeNew = true;
                break;
        }
    }

    public void Destroy()
    {
        guildChat.Clear();
        noticeNew = false;
    }
}
