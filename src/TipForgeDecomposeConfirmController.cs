/*
 * Shows a confirmation popup that lists the equipment chosen for breakdown, with a text summary of
 * what the breakdown returns. When the view is shown, CallAfterEnterState reads a
 * TipForgeDecomposeConfirmVo from UIViewPipeline under the view's type name. It gives the vo's
 * list to the grid and builds the reminder text from that list. DecompReminder adds up gold from a
 * level-based geometric series plus refine costs, adds each item's stone, and turns energy into
 * dust items in descending id order. The confirm and cancel buttons run the callbacks held on the
 * vo and close the view, and OnDestroy clears the vo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Carries the equipment list and both button callbacks from whoever opens the popup to the
/// controller.
/// </summary>
public class TipForgeDecomposeConfirmVo
{
    public List<CommonCellData> data;
    public Action OnConfirm;
    public Action OnCancel;

    /// <summary>
    /// Drops the list and both callbacks, so nothing they reference stays reachable through this
    /// object after OnDestroy calls it.
    /// </summary>
    public void clear()
    {
        data = null;
        OnConfirm = OnCancel = null;
    }
}

/// <summary>
/// 装备 分解 分解确认
/// </summary>
public class TipForgeDecomposeConfirmController :GridDataListController<CommonCellData>
{
    public System.Action OnConfirm;
    [SerializeField]private Text txtReminder;//提示

    public System.Action onCancel;//取消回调
    private TipForgeDecomposeConfirmVo vo;
    private List<string> listAwards = new List<string>();

    void Start()
    {
    }

    void Update()
    {
    }

    protected override void OnAfterShow()
    {
        base.OnAfterShow();
        CallAfterEnterState();

    }
    public void CallAfterEnterState()
    {
        vo = UIViewPipeline.Get(typeof(TipForgeDecomposeConfirm).Name) as TipForgeDecomposeConfirmVo;
        // The grid builds its cells from dataList, so it must be assigned before Reload, and
        // before DecompReminder, which reads the same list.
        dataList = vo.data;
        Reload();
        txtReminder.text = DecompReminder();

    }

    protected override void OnNewCell(RectTransform cell, int i)
    {
        base.OnNewCell(cell, i);
    }

    protected override void OnUpdateCell(RectTransform cell, int i)
    {
        base.OnUpdateCell(cell, i);
        TipMaterialCell materialCell = cell.GetComponent<TipMaterialCell>();

        // Each cell shows its material with a selected count of zero, because this view only
        // displays the list.
        materialCell.Data = dataList[i];
        materialCell.SetSelectNumber(0);
    }

    void OnDestroy()
    {
        if (OnConfirm != null)
        {
            OnConfirm = null;
        }
        if (onCancel != null)
        {
            onCancel = null;
        }
        // vo is still null when the view is destroyed before CallAfterEnterState ran.
        if (vo != null)
        {
            vo.clear();
        }
        vo = null;
    }
    /// <summary>
    /// 分解的材料
    /// </summary>
    /// <returns></returns>
    private string DecompReminder()
    {

        //获得资产
        int stone = 0;
        int ecoin = 0;
        int rewardCount = 0;
        string reward = string.Empty;
        float doubleEcoin = 0;

        //获得碾压材料
        {
            stone = 0;
            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (var item in dataList)
            {
                float tEcoin = 0;
                int tRewardGetCount = 0;
                User_equip ue = item.originData as User_equip;
                Base_equip_lv _sbel = ue.BaseEquipLv;

                // The gold from levels is the geometric sum coin + coin·coe + … over lv-1 terms.
                // For example, coin 100, coe 2 and lv 3 give 100·(1-4)/(1-2) = 300, which is 100 +
                // 200. At lv 1 the sum is zero.
                int _level = ue.lv - 1;
                tEcoin += _sbel.coin * (1 - Mathf.Pow(_sbel.coe, _level)) / (1 - _sbel.coe);
                tRewardGetCount = ue.energy;

                // A refined item adds the coin of every refine row with rank up to rank-1 for its
                // quality. It adds only the exp2 of the row at exactly rank-1 to its energy.
                if (ue.rank > 0)
                {
                    Base_equip_refine _bef = Singleton.Instance.DBH.SelectFirstDB<Base_equip_refine>("base_equip_refine",
                        "`rank`=" + (ue.rank - 1) + " AND `quality`="+ue.BaseEquip.quality, "");
                    List<Base_equip_refine> _bebfList = Singleton.Instance.DBH.SelectDB<Base_equip_refine>("base_equip_refine",
                        "`rank`<=" + (ue.rank - 1) + " AND `quality`="+ue.BaseEquip.quality, "");
                    _bebfList.ForEach((d) =>
                    {
                        tEcoin += d.coin;
                    });

                    tRewardGetCount += _bef.exp2;
                }
                // Only 75% of the energy is returned, truncated to an int. For example, 10 becomes
                // 7.
                tRewardGetCount = (int)(tRewardGetCount * 0.75f);
                // Dust items are taken in descending id order. Each one whose property JSON has an
                // "exp" key takes as many whole units as fit, and the remainder passes to the
                // next. For example, 250 energy with exp 100 gives 2 units and leaves 50, and a
                // following exp of 10 then gives 5. Energy left below the last exp is dropped.
                List<Base_item> _items = Singleton.Instance.DBH.SelectDB<Base_item>("base_item", "`id` IN (" + StringExtensions.ToString(BaseIDSet.ITEM_EQUIP_REFINE_DUST, ",") + ")", "`id` DESC");
                for (int i = 0; i < _items.Count;i++)
                {
                    if (!string.IsNullOrEmpty(_items[i].property))
                    {
                        LitJson.JsonData json = LitJson.JsonMapper.ToObject(_items[i].property);
                        if (json.Keys.Contains("exp"))
                        {
                            int exp = (int)json["exp"];
                            int quotient = tRewardGetCount / exp;
                            tRewardGetCount -= quotient * exp;
                            if (quotient > 0)
                            {
                                string id = "i_" + _items[i].id;
                                // The same dust id can be produced by several pieces of equipment,
                                // so counts are merged into one entry per id.
                                if (!dic.ContainsKey(id))
                                {
                                    dic.Add(id, quotient);
                                }
                                else
                                {
                                    dic[id] += quotient;
                                }
                            }
                        }
                    }
                }
                
                doubleEcoin += tEcoin;
                stone += _sbel.stone;
            }
            // Gold is summed as a float over all items, and only the total is cut to 75% and
            // truncated.
            ecoin = (int)(doubleEcoin * 0.75f);

            // Gold appears only when positive, but the crystal entry is always added, even at
            // zero.
            reward = ecoin > 0 ? "gold:" + ecoin + ", " : string.Empty;
            reward += "cristal:" + stone + ", ";

            string dust=string.Empty;
            foreach (var i in dic.Keys)
            {
                dust += LanguageKit.GetLabel(i) + ":" + dic[i] + ", ";
            }
            reward += dust;

            
            // Removes the trailing ", " left by the last entry. The crystal entry guarantees the
            // string is long enough.
            if (reward.Length > 0)
            {
                reward=reward.Remove(reward.Length - 2);
            }
        }
        return reward;
    }
    #region Button方法

    /// <summary>
    /// The vo's confirm callback is cleared after it runs, so a second click only closes the view.
    /// </summary>
    public void OnClickBtnConfirm()
    {
        if (vo.OnConfirm != null)
        {
            vo.OnConfirm();
            vo.OnConfirm = null;
        }
        MainController.CloseUI(typeof(TipForgeDecomposeConfirm).Name);
    }

    /// <summary>
    /// Unlike confirm, the cancel callback is left on the vo. OnDestroy clears it through
    /// vo.clear().
    /// </summary>
    public void OnClickBtnCancel()
    {
        if (vo.OnCancel != null)
        {
            vo.OnCancel();
        }
        MainController.CloseUI(typeof(TipForgeDecomposeConfirm).Name);
    }
    #endregion
}
