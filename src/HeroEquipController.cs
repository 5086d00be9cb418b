using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The equipment tab of the main character: his model and each piece he wears, with its level.
/// </summary>
public class HeroEquipController : UIDataController<User_pet>
{
    public static HeroEquipController instance;

    [SerializeField]
    private HeroModel model = null;
    [SerializeField]
    private Text[] txtEquips = null;

    protected override void Awake()
    {
        instance = this;
    }

    public override void UpdateUI()
    {
        SetHeroModel(true);
        List<User_equip> equips = data.Equips;
        for (int i = 0; i < txtEquips.Length; i++)
        {
            txtEquips[i].text = i < equips.Count ? equips[i].BaseEquip.name + " L" + equips[i].lv : string.Empty;
        }
    }

    public void SetHeroModel(bool value)
    {
        model.Data = data;
        model.gameObject.SetActive(value);
    }

    void OnDestroy()
    {
        instance = null;
    }
}
