/*
 * Shows a points shop as a scrolling grid of items bought with pump score. The controller sends
 * "BoxPump.openShop" when it wakes. The reply, and value-change events from DataPort.box, rebuild
 * the list from the comma-separated rpid and opid fields of the shop record and reload the grid to
 * the top. Each item cell looks up its base_box_score_shop row, shows name and cost, and updates a
 * countdown every second. When a countdown runs out, the cell asks the controller for a refresh,
 * which the controller throttles by server time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CardShopController : GridDataListController<CardShopItemCellVo> {

    [SerializeField] private Text txtScore;
    public static CardShopController Instance;

    public bool isToApi;

    private int currTime;

    static Action emptyCallback;

    protected override void Awake() {
        // Deactivating the template keeps the prefab itself hidden.
        prefabCell.gameObject.SetActive(false);
        base.Awake();
        // Cells reach the controller through this static reference to request refreshes.
        Instance = this;
        LitJson.JsonData json = new LitJson.JsonData();
        SocketController.api("BoxPump.openShop", json, cbOpen, true);
    }

    public void toApiUpdata() {
        // Skips the request unless 30 units of server time have passed since the last one. For
        // example, with the last request at 1000, a call at 1020 returns and a call at 1030 sends.
        // The stamp is stored before the reply arrives, so many expired cells calling every second
        // still cause one request per window.
        if (Singleton.Instance.curServerTime - currTime < 30) {
            return;
        }

        currTime = Singleton.Instance.curServerTime;
        LitJson.JsonData json = new LitJson.JsonData();
        SocketController.api("BoxPump.openShop", json, cbOpen, true);
    }

    private void OnEnable() {
        DataPort.box.onValueChangedPointTW += ChangeValue;
        DataPort.box.onValueChangedPointShopTW += ChangeValue;
    }

    private void OnDisable() {
        DataPort.box.onValueChangedPointTW -= ChangeValue;
        DataPort.box.onValueChangedPointShopTW -= ChangeValue;
    }

    private void ChangeValue(object obj) {
        updataUI();
    }

    void cbOpen(LitJson.JsonData obj) {
        updataUI();
    }

    private void Start() {
    }

    private void OnDestroy() {

        if (dataList != null) {
            dataList.Clear();
        }
        dataList = null;
        // Clearing the static reference makes the cells' Instance check fail after destruction, so
        // they stop calling in.
        Instance = null;
        DataPort.box.onValueChangedPointTW -= ChangeValue;
        DataPort.box.onValueChangedPointShopTW -= ChangeValue;

    }

    protected override void OnNewCell(RectTransform cell, int i) {
        base.OnNewCell(cell, i);

    }

    protected override void OnUpdateCell(RectTransform cell, int i) {
        base.OnUpdateCell(cell, i);
        CardShopItemCell _cell = cell.GetComponent<CardShopItemCell>();
        // Cells are reused, so the click handler is attached only the first time.
        if (_cell.OnClickCell == null) {
            _cell.OnClickCell = OnClickPointShopCell;
        }
        _cell.Data = dataList[i];
    }

    private void OnClickPointShopCell(CardShopItemCellVo vo) {
        TipBuyVo vo_buy = new TipBuyVo();
        vo_buy.baseId = vo.baseData.id;
        vo_buy.currency = Currency.Pump;
        // numOrScore holds the count at index 0 and the price at index 1. The cell's cost label
        // shows the same price.
        vo_buy.price = vo.baseData.numOrScore[1];

        // The item is described as "award:count". For example, award "pf_12" with count 3 gives
        // "pf_12:3".
        CommonCellData tag_cell_data = new CommonCellData(vo.baseData.award + ":" + vo.baseData.numOrScore[0], 0);
        vo_buy.originData = tag_cell_data;

        // Items of type "pf" get text 22016 appended to their name, matching the cell's label.
        if (tag_cell_data.strType.Equals("pf")) {
            vo_buy.name = tag_cell_data.name + Language.Get(22016);
        } else {
            vo_buy.name = tag_cell_data.name;
        }

        vo_buy.content = tag_cell_data.info;
        vo_buy.isChangeNum = false;
        vo_buy.onSuccess = () => {
        };

        DataPort.tip.ViewBuy(vo_buy);
    }


    public override void Reload() {
        base.Reload();
    }

    public override void ReloadToTop() {
        base.ReloadToTop();
    }

    public override void ReloadToTopWithAnimation() {
        base.ReloadToTopWithAnimation();
    }


    public void updataUI() {

        if (dataList == null) {
            dataList = new List<CardShopItemCellVo>();
        }
        // The list is cleared before the null check. With no shop record the list ends empty, but
        // the grid is not reloaded.
        dataList.Clear();

        User_box_points_shop m_bpo = DataPort.box.boxPointsShopTW;
        if (m_bpo == null) {
            return;
        }

        // rpid entries become cells flagged true with rtime, and opid entries follow, flagged
        // false with otime. For example, "5,9" adds two cells.
        string[] arr = m_bpo.rpid.ToArray(',', true, true);

        for (int i = 0; i < arr.Length; i++) {
            CardShopItemCellVo vo = new CardShopItemCellVo(arr[i], m_bpo.rtime, true);
            dataList.Add(vo);
        }

        arr = m_bpo.opid.ToArray(',', true, true);

        for (int i = 0; i < arr.Length; i++) {
            CardShopItemCellVo vo = new CardShopItemCellVo(arr[i], m_bpo.otime, false);
            dataList.Add(vo);
        }

        txtScore.text = DataPort.user.data.pumpScore + "";

        ReloadToTop();
    }

    public void OnClickGoToCard() {

        // Closes whichever of the two panels is open, then opens the card draw view only if no
        // instance exists.
        if (UIViewManager.FindPanel("Exchange")) {
            MainController.CloseUI("Exchange", false);
        } else {
            MainController.CloseUI("CardShop", false);
        }

        if (DrawHeroCardV2.instance == null) {
            MainController.OpenUI("ChouCardV2", null, null, false, false, null);
        }
    }



}

public class CardShopItemCell : UIViewController<CardShopItemCellVo> {

    private CommonCell cell;
    [SerializeField] private Transform trans_cell;
    [SerializeField] private Text txt_name;
    [SerializeField] private Text txt_cost;
    [SerializeField] private Text txtTime;
    [SerializeField] private Image img_cost;

    private string timeTipL = string.Empty;
    private string timeTipR = string.Empty;
    public System.Action<CardShopItemCellVo> OnClickCell;
    int currTime;

    protected override void Awake() {
        // Text 22034 must contain '#' splitting it into the prefix and suffix around the
        // countdown. Without it, index 1 is out of range.
        string uTipTxt = Language.Get(22034);
        string[] tipParts = uTipTxt.ToArray('#', true, true);
        timeTipL = tipParts[0];
        timeTipR = tipParts[1];

        base.Awake();

    }

    private void Start() {
        // Updates the countdown immediately and then once per second.
        InvokeRepeating("updataTime", 0, 1);
    }

    private void OnDestroy() {
        CancelInvoke();
        if (cell != null) {
            cell.Clear();
        }

        if (OnClickCell != null) {
            OnClickCell = null;
        }
    }


    public override void UpdateUI() {
        base.UpdateUI();

        string award_ = Data.baseData.award;
        int[] num = Data.baseData.numOrScore;
        CommonCellData ccd = new CommonCellData(award_ + ":" + num[0], 0);

        if (cell == null) {
            cell = CommonCell.Create(trans_cell, ccd);
        } else {
            cell.Data = ccd;
        }

        if (cell.Data.strType.Equals("pf")) {
            txt_name.text = cell.Data.name + Language.Get(22016);
        } else {
            txt_name.text = cell.Data.name;
        }

        txt_cost.text = num[1] + "";

        updataTime();
    }

    public void updataTime() {
        // The remaining time is the end time minus the server time. For example, 1100 − 1040 gives
        // 60. At 1101 the result is −1, which is clamped to 0 and triggers a refresh. An exact 0
        // blanks the label without requesting one.
        currTime = Data.time - Singleton.Instance.curServerTime;

        if (currTime < 0) {
            currTime = 0;
            if (CardShopController.Instance) {
                CardShopController.Instance.toApiUpdata();
            }
        }

        if (currTime != 0) {
            txtTime.text = timeTipL + Func.dateFormatDay(currTime) + timeTipR;
        } else {
            txtTime.text = string.Empty;
        }
    }

    public void OnBtnClickCell() {
        // The controller sets this handler in OnUpdateCell. Until then, clicks do nothing.
        if (OnClickCell != null) {
            OnClickCell(Data);
        }
    }

}

public class CardShopItemCellVo {

    public int time;
    public string pid;
    public bool isReadCard;
    public Base_box_score_shop baseData;

    public CardShopItemCellVo(string _pid, int _time, bool _isReadCard) {
        time = _time;
        pid = _pid;
        isReadCard = _isReadCard;
        // The record is matched by award "pf_" plus the pid, so pid "12" selects award "pf_12".
        baseData = Singleton.Instance.DBH.SelectFirstDB<Base_box_score_shop>("base_box_score_shop", "award='pf_" + pid + "'", string.Empty);
    }

}


public class ExchangeOpenVO {
    //打开哪个商店
    public string typeOpen = string.Empty;
    public bool typeCloseToMain = true;

    /// <summary>
    /// Both public fields are overwritten by the constructor arguments, replacing their initial
    /// values.
    /// </summary>
    public ExchangeOpenVO(string _typeOpen, bool _typeCloseToMain) {
        typeOpen = _typeOpen;
        typeCloseToMain = _typeCloseToMain;
    }
}
