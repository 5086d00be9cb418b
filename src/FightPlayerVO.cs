using System.Collections.Generic;
using LitJson;

/// <summary>
/// The players of a fight start reply: each player's heroes (pets, user_pet rows) join listUserPets.
/// </summary>
public class FightPlayerVO
{
    public List<User_pet> listUserPets = new List<User_pet>();

    public void SetData(JsonData json, FightStartTypeEnum type)
    {
        if (json.Contains("pets"))
        {
            listUserPets.AddRange(JsonRow.List<User_pet>(json["pets"]));
        }
    }
}
