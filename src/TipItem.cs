/*
 * Shows a detail popup for one item-like object: its icon cell, name, owned count, description and
 * a button to the get-way screen. UpdateUI rebuilds the CommonCell from data and branches on the
 * exact runtime type, reading counts from the DataPort stores. OnClickBtnGet opens the get-way
 * screen for the cell's data, closes three other panels if they are open, and hides itself. The
 * static instance is cleared in OnDestroy, which also shows ResetHero's model again while that
 * view is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipItem : UIViewController<object>
{
    [SerializeField]
    private Transform conComCell;
    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Text txtNum;
    [SerializeField]
    private Text txtInfo;
    [SerializeField]
    private Button btn_getWay;

    private CommonCell comCell;

    public static TipItem instance;

    protected override void Awake()
    {
        WeakTip.onClickBtnNext(this.gameObject, "TipItemPanel");
        base.Awake();
        instance = this;
    }

    public override void UpdateUI()
    {
        base.UpdateUI();
        // Clears the previous cell before creating the new one, so repeated UpdateUI calls do not
        // leave old cells under conComCell.
        if (comCell != null)
        {
            comCell.Clear();
        }
        comCell = CommonCell.Create(conComCell, data);

        // GetType equality matches only these exact classes. Data of any other type leaves the
        // name, count and info texts as they were.
        if (data.GetType() == typeof(User_item))
        {
            User_item userItem = data as User_item;
            txtName.text = userItem.BaseItem.name;
            txtNum.text = Language.Get(107, new string[] { Func.NumAddUint(userItem.num) });
            txtInfo.text = userItem.BaseItem.info;
        }
        else if (data.GetType() == typeof(Base_item))
        {
            Base_item baseItem = data as Base_item;
            txtName.text = baseItem.name;
            int num = 0;
            User_item ubi = DataPort.item.GetUserBag(baseItem.id);

            // Some resource ids are counted from user or monster fields instead of the bag. For
            // every other id, an item missing from the bag counts as 0.
            if (baseItem.id == BaseIDSet.ITEM_FOOD)
            {
                num = DataPort.user.data.food;
            }
            else if (baseItem.id == BaseIDSet.ITEM_GIFT)
            {
                num = DataPort.user.data.gift;
            }
            else if (baseItem.id == BaseIDSet.ITEM_LOVE)
            {
                num = DataPort.user.data.love;
            }
            else if (baseItem.id == BaseIDSet.ITEM_MOF)
            {
                num = DataPort.monsterC.userInfo.num;
            }
            else if (baseItem.id == BaseIDSet.ITEM_POOL_20 || baseItem.id == BaseIDSet.ITEM_POOL_100)
            {
                //宝箱内部的宝箱作为普通道具不显示数量
                num = 0;
            }
            else
            {
                num = ubi == null ? 0 : ubi.num;
            }
            // Items of type 8 show an empty count text instead of a number.
            if (baseItem.type == 8)
            {
                txtNum.text = string.Empty;
            }
            else
            {
                txtNum.text = Language.Get(107, new string[] { Func.NumAddUint(num) });
            }
            txtInfo.text = baseItem.info;
        }
        else if (data.GetType() == typeof(Base_gem))
        {
            Base_gem baseGem = data as Base_gem;
            txtName.text = baseGem.name;
            int num = 0;
            User_gem ugem = DataPort.gem.GetUserGemByGid(baseGem.id);
            num = ugem == null ? 0 : ugem.num;
            txtNum.text = Language.Get(107, new string[] { Func.NumAddUint(num) });
            txtInfo.text = baseGem.info;
        }
        else if (data.GetType() == typeof(Base_plan_egg_item))
        {
            Base_plan_egg_item planItem = data as Base_plan_egg_item;
            txtName.text = planItem.name;
            // Egg plan items always show a count of 0.
            int num = 0;
            txtNum.text = Language.Get(107, new string[] { Func.NumAddUint(num) });
            txtInfo.text = planItem.info;
        }
        // The get-way button is hidden when there is no get-way data for the award, no
        // MainController, or while the ResetHero view is active.
        btn_getWay.gameObject.SetActive(true);
        if (DataPort.getWay.GetData(comCell.Data.award) == null || MainController.instance == null
            || (ResetHero.Instance != null && ResetHero.Instance.gameObject.activeSelf))
        {
            btn_getWay.gameObject.SetActive(false);
        }

    }

    public void OnClickBtnGet()
    {
        // For "pf" cells, a string "pf_<pet id>:0" is passed instead of the origin object. For
        // example, pet id 12 gives "pf_12:0".
        if (comCell.Data.strType == "pf")
        {
            string type = "pf_" + (comCell.Data.originData as Base_pet).id + ":" + "0";
            DataPort.tip.ViewGetWayTo(type);
        }
        else
        {
            DataPort.tip.ViewGetWayTo(comCell.Data.originData);
        }
        UIView heroUpExp = UIViewManager.FindPanel(typeof(HeroUpExp).Name);
        if (heroUpExp != null)
        {
            MainController.CloseUI(typeof(HeroUpExp).Name, true);
        }
        UIView equipsRefin = UIViewManager.FindPanel(typeof(EquipsRefine).Name);
        if (equipsRefin != null)
        {
            MainController.CloseUI(typeof(EquipsRefine).Name, true);
        }
        UIView view = UIViewManager.FindPanel(typeof(TipLuckyGameAwards).Name);
        if (view != null)
        {
            MainController.CloseUI(typeof(TipLuckyGameAwards).Name, true);
        }
        OnClickClose();
    }

    void OnDestroy()
    {
        if (comCell != null)
        {
            comCell.Clear();
        }
        instance = null;
        // When this popup closes over an active ResetHero view, that view's model is shown again.
        if (ResetHero.Instance != null && ResetHero.Instance.gameObject.activeSelf)
        {
            ResetHero.Instance.showHideModel(true);
        }
    }

    /// <summary>
    /// 点击关闭
    /// </summary>
    public void OnClickClose()
    {
        UIViewSwitcher.LoadToState(null, typeof(TipItem).Name, ViewState.Hide);
    }
}
