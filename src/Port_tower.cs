using System.Collections.Generic;
using LitJson;

/// <summary>
/// The tower: the layers passed (user_copyActivity_tower) and the player's tower record
/// (user_tower).
/// </summary>
public class Port_tower : IPort
{
    private List<User_copyActTower> layers = new List<User_copyActTower>();
    private User_tower userTower;

    public User_tower GetMainTower()
    {
        return userTower;
    }

    /// <summary>
    /// The highest layer reached, or null.
    /// </summary>
    public User_copyActTower getCurrLayer()
    {
        User_copyActTower top = null;
        foreach (User_copyActTower layer in layers)
        {
            if (top == null || layer.layer > top.layer)
            {
                top = layer;
            }
        }
        return top;
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(layers, json, d => d.layer);
    }

    public void LoadTower(JsonData json)
    {
        userTower = JsonRow.Fill(new User_tower(), json);
    }

    public void Destroy()
    {
        layers.Clear();
        userTower = null;
    }
}
