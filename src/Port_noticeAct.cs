using LitJson;

/// <summary>
/// Guild activities (user_noticeAct, NoticeActList). No file reads a column of these rows, so
/// nothing is kept.
/// </summary>
public class Port_noticeAct : IPort
{
    public void LoadNoticeActUser(JsonData json)
    {
    }

    public void LoadNoticeActList(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
