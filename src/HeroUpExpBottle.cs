using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One kind of exp bottle of the exp screen: its count, and a tap feeds one to the hero (userPet),
/// the exp its property gives ({"exp":50}) raising his level while it reaches what the level takes,
/// up to the role's level. The bottle's count is the screen's own copy of the bag's.
/// </summary>
public class HeroUpExpBottle : UIDataController<User_item>
{
    [SerializeField]
    private Text txtNum = null;
    [SerializeField]
    private Button btnUse = null;

    public User_pet userPet;
    public Action<HeroUpExpBottle> onAddExp;

    public override void UpdateUI()
    {
        txtNum.text = data == null ? "0" : data.num.ToString();
        btnUse.interactable = data != null && data.num > 0;
    }

    public void OnClickUse()
    {
        if (data == null || data.num <= 0)
        {
            return;
        }
        if (HeroUpExpController.Instance.checkLvMax())
        {
            DataPort.tip.ViewSys(Language.Get(13013));
            return;
        }
        data.num--;
        userPet.exp += (int)data.BaseItem.propertyData["exp"];
        for (int need = HeroExpProg.NeedExp(userPet.lv); need > 0 && userPet.exp >= need && userPet.lv < DataPort.user.Role.lv; need = HeroExpProg.NeedExp(userPet.lv))
        {
            userPet.exp -= need;
            userPet.lv++;
        }
        UpdateUI();
        if (onAddExp != null)
        {
            onAddExp(this);
        }
    }
}
