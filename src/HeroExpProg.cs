using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero's exp bar: his level, and the exp of his level against what the level takes (base_pet_lv); when the
/// hero shown rises a level, UpLvCallBack is told.
/// </summary>
public class HeroExpProg : UIDataController<User_pet>
{
    [SerializeField]
    private Text txtLv = null;
    [SerializeField]
    private Text txtExp = null;
    [SerializeField]
    private Slider slider = null;

    public Action UpLvCallBack;

    private int shownPid;
    private int shownLv;

    public override void UpdateUI()
    {
        if (data == null)
        {
            return;
        }
        int need = NeedExp(data.lv);
        txtLv.text = "L" + data.lv;
        txtExp.text = data.exp + "/" + need;
        slider.value = need == 0 ? 1f : (float)data.exp / need;
        if (data.pid == shownPid && data.lv > shownLv && UpLvCallBack != null)
        {
            UpLvCallBack();
        }
        shownPid = data.pid;
        shownLv = data.lv;
    }

    public int GetCurLv(User_pet up)
    {
        return up.lv;
    }

    /// <summary>
    /// The exp a level takes to rise (0 for a level with no row: it cannot rise).
    /// </summary>
    public static int NeedExp(int lv)
    {
        Base_pet_lv row = Singleton.Instance.DBH.GetBaseData<Base_pet_lv>(lv);
        return row == null ? 0 : row.exp;
    }
}
