using LitJson;

/// <summary>
/// Mail (mailInfo). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_mail : IPort
{
    public void GetMails_cb(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
