using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player (user, updateUser, teachID, remindBoss).
/// </summary>
public class Port_user : IPort
{
    public User data;
    public System.Action<User> onValueChanged;

    public User GetUser()
    {
        return data;
    }

    /// <summary>
    /// The player's own hero: the pet whose base id is the user's roleId.
    /// </summary>
    public User_pet Role
    {
        get { return DataPort.pet.GetUserPetPID(data.roleId); }
    }

    /// <summary>
    /// Sets the keys the reply holds; the rest of the user keeps its values. A charge total tells
    /// the user's OnRMBNew, and every load onValueChanged.
    /// </summary>
    public void Load(JsonData json)
    {
        if (data == null)
        {
            data = new User();
        }
        JsonRow.Fill(data, json);
        if (json.Contains("totalCharge") && data.OnRMBNew != null)
        {
            data.OnRMBNew();
        }
        if (onValueChanged != null)
        {
            onValueChanged(data);
        }
    }

    /// <summary>
    /// A text with the player's uid, kept through the scene loads.
    /// </summary>
    public void CreateTextUID()
    {
        GameObject go = new GameObject("TextUID");
        go.AddComponent<Text>().text = data.uid.ToString();
        Object.DontDestroyOnLoad(go);
    }

    public void Destroy()
    {
        data = null;
    }
}
