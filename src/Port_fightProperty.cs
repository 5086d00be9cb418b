using System.Collections.Generic;
using LitJson;

/// <summary>
/// Extra values given to the player's heroes by the kind of fight ({kind: {"hp":..}}), added when
/// a hero is made a role of the fight.
/// </summary>
public class Port_fightProperty : IPort
{
    private readonly Dictionary<FightStartTypeEnum, string> extra = new Dictionary<FightStartTypeEnum, string>();

    public void Load(JsonData json)
    {
        foreach (string key in json.Keys)
        {
            extra[(FightStartTypeEnum)System.Enum.Parse(typeof(FightStartTypeEnum), key)] = json[key].ToJson();
        }
    }

    /// <summary>
    /// Adds the kind's extra values to the hero's equipment values, for the player's roles.
    /// </summary>
    public void SetData(FightRoleVo vo, string roleType, FightStartTypeEnum type)
    {
        string json;
        if (roleType != "Role" || vo.userPet == null || !extra.TryGetValue(type, out json))
        {
            return;
        }
        vo.userPet.EquipProperty.InitValueFromJson(json, string.Empty, true, false);
    }

    public void Destroy()
    {
        extra.Clear();
    }
}
