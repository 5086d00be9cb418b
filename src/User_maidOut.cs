using System.Collections.Generic;
using LitJson;

/// <summary>
/// Another player's maid to raid (omaid, otherUser): the player's uid, name, level, power, and the heroes they
/// defend with (otherPet, user_pet rows).
/// </summary>
public class User_maidOut
{
    public int uid { get; set; }
    public string name { get; set; }
    public int lv { get; set; }
    public int fight { get; set; }

    private List<User_pet> pets = new List<User_pet>();

    public User_maidOut(JsonData json)
    {
        JsonRow.Fill(this, json);
    }

    public void LoadPet(JsonData json)
    {
        pets = JsonRow.List<User_pet>(json);
    }

    public List<User_pet> getPets()
    {
        return pets;
    }
}
