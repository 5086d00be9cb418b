/*
 * Draws one row of the artifact wish list and handles its button. UpdateUI shows the time and
 * reward data, then shows either a locked view, when the row's open level is above the artifact's
 * lv, or HandlerOpen. HandlerOpen reads the user's wish logs to set the button text, style and
 * CurStatus, and picks free uses or material cost as wishType. OnClickBtnConfirm acts on CurStatus
 * and wishType: it raises OnClickBtnAction with the row id for an allowed wish, raises OnClickGain
 * for a claim, and shows a tip otherwise. Material cells are kept in listMat and reused between
 * updates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class SuperEquipWishCell : UIDataController<Base_artifact_wish>
{
    [SerializeField] private Text txt_time;
    [SerializeField] private RectTransform trans_mustGet;
    private CommonCell cell_mustGet;
    [SerializeField] private Text txt_mustGetNum;
    [SerializeField] private RectTransform trans_rateGet;
    private CommonCell cell_rateGet;

    [SerializeField] private Text txt_free;
    [SerializeField] private Button btn_click;
    [SerializeField] private Text txt_btnClick;

    [SerializeField] private GameObject obj_non;
    [SerializeField] private Image img_art;
    [SerializeField] private Text txt_open;

    [SerializeField] private GameObject pre_matCell;
    [SerializeField] private Transform tran_container;
    /// <summary>
    /// Pool of material cells under tran_container, grown and reused by HandlerCostData.
    /// </summary>
    private List<WishCellMatrial> listMat = null;

    /// <summary>
    /// Raised with Data.id when a wish passes its cost or free check.
    /// </summary>
    public Action<int> OnClickBtnAction;
    /// <summary>
    /// Raised with the row's data when its finished wish is claimed.
    /// </summary>
    public Action<Base_artifact_wish> OnClickGain;

    /// <summary>
    /// These three arrays are indexed by SetButtonStyle's value, 0 or 1.
    /// </summary>
    [SerializeField] private Sprite[] imgButton;
    [SerializeField] private string[] fontStyle;
    [SerializeField] private Sprite[] imgStyle;
    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Stays -1 until UpdateUI runs; it is then set to 0 (wish allowed), 2 (a wish finished on
    /// another row, or a wish running on any row), 3 (locked) or 4 (claimable).
    /// </summary>
    private int curStatus = -1;

    /// <summary>
    /// Logs each read and write together with the row's aid.
    /// </summary>
    private int CurStatus
    {
        get
        {
            UnityEngine.Debug.Log("Get:" + Data.aid + " " + curStatus);
            return curStatus;

        }
        set
        {
            curStatus = value;
            UnityEngine.Debug.Log("Set:" + Data.aid + " " + curStatus);
        }
    }

    /// <summary>
    /// Set to 1 when free uses remain and 2 when materials are charged; it keeps its old value when
    /// neither branch runs.
    /// </summary>
    int wishType = -1;
    public override void UpdateUI()
    {
        base.UpdateUI();
        txt_time.text = Language.Get(10035, new string[] { Data.time.ToString() });
        // The second field after splitting on ':' is shown as the guaranteed amount.
        string[] arr_mustGetData = Data.mustOP.ToArray(':', true, true);
        txt_mustGetNum.text = "+" + arr_mustGetData[1];
        // Created once and reused on later updates.
        if (cell_rateGet == null)
        {
            cell_rateGet = CommonCell.Create(trans_rateGet);
        }
        string[] arr_rateGet = Data.rateOP.ToArray('|', true, true);
        // Only the first '|' entry is shown.
        cell_rateGet.Data = new CommonCellData(arr_rateGet[0]);

        User_artifact ua = DataPort.artifact.GetUserArtifact(Data.aid);
        // Locked when the row's open level is above the artifact's lv; the button, cost and free
        // text are hidden.
        if (Data.open > ua.lv)
        {
            txt_time.gameObject.SetGrey(true, true);
            btn_click.gameObject.SetActive(false);
            tran_container.gameObject.SetActive(false);
            txt_free.gameObject.SetActive(false);
            obj_non.SetActive(true);

            Base_artifact ba = Singleton.Instance.DBH.SelectFirstDB<Base_artifact>(
                "base_artifact", "id = " + Data.aid);
            img_art.sprite = LoadManager.GetBundleAsset<Sprite>("icon/artifact", Data.aid + "_" + Data.open);
            CurStatus = 3;
            // The message shows the artifact name and open − 1.
            txt_open.text = Language.Get(10036, new string[] { ba.name, (Data.open - 1).ToString() });
        }
        else
        {
            txt_time.gameObject.SetGrey(false, true);
            HandlerOpen();
        }
    }

    private void HandlerOpen()
    {
        btn_click.gameObject.SetActive(true);
        obj_non.SetActive(false);
        // One log is for a wish still running and one for a wish finished; the finished one is
        // checked first.
        User_artifact_wish_log userWishLogOn = DataPort.artifact.GetUserArtifactWishOnWishing();
        User_artifact_wish_log userWishLogAlready = DataPort.artifact.GetUserArtifactWishOnWished();
        if (userWishLogAlready != null)
        {
            btn_click.gameObject.SetGrey(false, true);
            btn_click.enabled = true;
            // A row matches only by both aid and id, and only that row can claim, with status 4.
            if (userWishLogAlready.BaseData.aid == Data.aid && userWishLogAlready.BaseData.id == Data.id)
            {
                txt_btnClick.text = Language.Get(10054);
                SetButtonStyle(txt_btnClick, btn_click, 0);
                CurStatus = 4;
            }
            else
            {
                // Other rows stay enabled in status 2, so a click shows why they cannot wish.
                txt_btnClick.text = Language.Get(10038);
                SetButtonStyle(txt_btnClick, btn_click, 1);
                CurStatus = 2;
            }
        }
        else if (userWishLogOn != null)
        {
            // The running row's own button is disabled and grey; the others stay clickable in
            // status 2.
            if (userWishLogOn.BaseData.aid == Data.aid && userWishLogOn.BaseData.id == Data.id)
            {
                btn_click.enabled = false;
                txt_btnClick.text = Language.Get(10037);
                SetButtonStyle(txt_btnClick, btn_click, 0);
                btn_click.gameObject.SetGrey(true, true);
            }
            else
            {
                btn_click.enabled = true;
                txt_btnClick.text = Language.Get(10038);
                SetButtonStyle(txt_btnClick, btn_click, 1);
                btn_click.gameObject.SetGrey(false, true);
            }
            CurStatus = 2;
        }
        else
        {
            // With no log, a wish is allowed and the status is 0.
            btn_click.enabled = true;
            txt_btnClick.text = Language.Get(10038);
            SetButtonStyle(txt_btnClick, btn_click, 1);
            btn_click.gameObject.SetGrey(false, true);
            CurStatus = 0;
        }

        // Rows with free uses read their own free counter, at (aid − 1) × 3 + sort. If userWish is
        // null, wishType keeps its previous value.
        if (Data.free > 0)
        {
            User_artifact_wish uaw = DataPort.artifact.userWish;
            if (uaw != null)
            {
                string[] arr_free = uaw.free.ToArray(',', true, true);
                // For example, aid 2 sort 1 reads index 4.
                int free_num = int.Parse(arr_free[(Data.aid - 1) * 3 + Data.sort]);
                // With free uses left, the free text replaces the material list.
                if (free_num > 0)
                {
                    txt_free.gameObject.SetActive(true);
                    tran_container.gameObject.SetActive(false);
                    txt_free.text = Language.Get(10039, new string[] { free_num.ToString(), Data.free.ToString() });
                    wishType = 1;
                }
                else
                {
                    wishType = 2;
                    txt_free.gameObject.SetActive(false);
                    tran_container.gameObject.SetActive(true);
                    // With no free uses left, the row falls back to material cost.
                    HandlerCostData(Data.cost);
                }
            }
        }
        else
        {
            txt_free.gameObject.SetActive(false);
            tran_container.gameObject.SetActive(true);
            wishType = 2;
            HandlerCostData(Data.cost);
        }
    }

    public void OnClickBtnConfirm()
    {
        // Only statuses 0, 2 and 4 act; 1 and 3 do nothing.
        switch (CurStatus)
        {
            case 0://许愿
                bool result = false;
                if (wishType == 2)
                {
                    // On the material path, IsUpgradeItemEnough on the cost string decides, with a
                    // tip when items are short.
                    if (DataPort.artifact.IsUpgradeItemEnough(Data.cost))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                        //材料不足   道具不足
                        DataPort.tip.ViewSys(Language.Get(10033), false);
                    }
                }
                else if (wishType == 1)
                {
                    // On the free path, the counter is read again at click time.
                    User_artifact_wish uaw = DataPort.artifact.userWish;
                    // The click check reads the same counter UpdateUI showed.
                    int actItemId = (Data.aid - 1) * 3 + Data.sort;
                    int free = int.Parse(uaw.free.ToArray(',', true, true)[actItemId]);
                    if (free <= 0)
                    {
                        //免费次数不足
                        DataPort.tip.ViewSys(Language.Get(10040), false);
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }

                // result stays false when wishType is neither 1 nor 2, so nothing is raised.
                if (result && OnClickBtnAction != null)
                {
                    OnClickBtnAction(Data.id);
                }
                break;
            case 1://可祈祷
                break;
            case 2://已祈祷    同期只能有一个
                // This is the default tip; the other tip replaces it when the blocking log belongs
                // to another aid, with the finished log checked first as in HandlerOpen.
                string text = Language.Get(10041);
                User_artifact_wish_log userWishLogOn = DataPort.artifact.GetUserArtifactWishOnWishing();
                User_artifact_wish_log userWishLogAlready = DataPort.artifact.GetUserArtifactWishOnWished();
                if (userWishLogAlready != null)
                {
                    if (userWishLogAlready.BaseData.aid != Data.aid)
                    {
                        text = Language.Get(10053);
                    }
                }
                else if (userWishLogOn != null)
                {
                    if (userWishLogOn.BaseData.aid != Data.aid)
                    {
                        text = Language.Get(10053);
                    }
                }
                //神器祈祷   当前有已经在进行神器祈祷
                DataPort.tip.ViewSys(text, false);
                break;
            case 3://不可开启
                break;
            case 4://可领取
                if (OnClickGain != null)
                {
                    OnClickGain(Data);
                }
                break;
        }
    }

    /// <summary>
    /// Reuses the material cells that already exist, shown again. Extra cells are hidden, and new
    /// cells are created only when the list runs out.
    /// </summary>
    private void HandlerCostData(string data)
    {
        if (listMat == null)
        {
            listMat = new List<WishCellMatrial>();
        }
        // Cost entries are split on ',', one cell per entry.
        string[] arrCost = data.ToArray(',', true, true);
        WishCellMatrialVo wcmv = null;
        WishCellMatrial wcm = null;
        // Cells past the entry count are hidden, not destroyed.
        if (arrCost.Length < listMat.Count)
        {
            for (int j = arrCost.Length; j < listMat.Count; j++)
            {
                listMat[j].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < arrCost.Length; i++)
        {
            if (i < listMat.Count)
            {
                // A reused cell keeps its existing Vo, which gets the new costData and is assigned
                // back below.
                wcm = listMat[i];
                wcm.gameObject.SetActive(true);
                wcmv = wcm.Data;
                wcmv.costData = arrCost[i];
            }
            else
            {
                GameObject go = GameObject.Instantiate(pre_matCell);
                wcm = go.GetComponent<WishCellMatrial>();
                wcmv = new WishCellMatrialVo();
                wcmv.costData = arrCost[i];
                // Parented without keeping world position, so the cell takes the container's
                // layout space.
                go.transform.SetParent(tran_container, false);
                listMat.Add(wcm);
            }
            wcm.Data = wcmv;
        }
    }

    void OnDestroy()
    {
        // Clears the reward cells, destroys the pooled material objects and drops both callbacks.
        if (cell_mustGet != null)
        {
            cell_mustGet.Clear();
        }
        cell_mustGet = null;
        if (cell_rateGet != null)
        {
            cell_rateGet.Clear();
        }
        cell_rateGet = null;
        if (listMat != null)
        {
            for (int i = 0; i < listMat.Count; i++)
            {
                Destroy(listMat[i].gameObject);
            }
            listMat.Clear();
        }
        listMat = null;
        OnClickGain = null;
        OnClickBtnAction = null;
    }

    private void SetButtonStyle(Text txt, Button btn, int value = 0)
    {
        // value picks the font name, pressed sprite and normal sprite from the style arrays.
        txt.font = LanguageKit.GetFont(fontStyle[value]);
        // SpriteState is a struct, so it is copied, edited and assigned back.
        SpriteState ss = btn.GetComponent<Selectable>().spriteState;
        ss.pressedSprite = imgStyle[value];
        btn.GetComponent<Selectable>().spriteState = ss;
        btn.GetComponent<Image>().sprite = imgButton[value];
    }
}
