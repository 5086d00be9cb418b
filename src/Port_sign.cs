using System.Collections.Generic;
using LitJson;

/// <summary>
/// The sign-in record (user_sign).
/// </summary>
public class Port_sign : IPort
{
    private List<User_sign> list = new List<User_sign>();

    public List<User_sign> GetDataAll()
    {
        return list;
    }

    public void Load(JsonData json)
    {
        list = JsonRow.List<User_sign>(json);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
