using System.Collections.Generic;
using LitJson;

/// <summary>
/// The heroes (user_pet), and the keywords of the loads in a reply that change their stats.
/// </summary>
public class Port_pet : IPort
{
    private List<User_pet> list = new List<User_pet>();

    public List<string> UpdateKeyWord = new List<string>();

    public List<User_pet> GetAllUserPet()
    {
        return list;
    }

    public User_pet GetUserPetPID(int pid)
    {
        return list.Find(d => d.pid == pid);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.pid);
    }

    public void AddKeyWord(string key)
    {
        if (!UpdateKeyWord.Contains(key))
        {
            UpdateKeyWord.Add(key);
        }
    }

    public void KeyWordClear()
    {
        UpdateKeyWord.Clear();
    }

    public void Destroy()
    {
        list.Clear();
        UpdateKeyWord.Clear();
    }
}
