using System;
using LitJson;

/// <summary>
/// Mail (mailInfo). No file reads a column of these rows, so nothing is kept: a reply with them
/// (after a mail's prize is taken) tells actionGetMailPrize.
/// </summary>
public class Port_mail : IPort
{
    public Action actionGetMailPrize;

    public void GetMails_cb(JsonData json)
    {
        if (actionGetMailPrize != null)
        {
            actionGetMailPrize();
        }
    }

    public void Destroy()
    {
    }
}
