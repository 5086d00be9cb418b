/*
 * Shows an awards popup in one of two modes, chosen by the runtime type of the data passed to
 * Show. A plain comma-separated award string is listed directly. A TipInBagVO combines locked and
 * unlocked awards and adds an info line. Both modes give a comma string to cellAwardList, with a
 * callback that moves each cell into its item's "contParent" child and toggles "txt_unlock". In
 * string mode, closing also shows the award list through DataPort.tip. OnDestroy runs the stored
 * close callback once and clears the static state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Splits both award strings on commas. A null or empty string leaves its array null, which
/// InitTowerBag checks for.
/// </summary>
public class TipInBagVO
{
    public string award = string.Empty;
    public string[] listAward;

    public string awardLock = string.Empty;
    public string[] listAwardLock;

    public string info;

    public TipInBagVO(string _award, string _awardLock = "", string _info = "")
    {
        this.award = _award;
        this.awardLock = _awardLock;
        if (this.award != null && !this.award.Equals(string.Empty))
        {
            listAward = this.award.ToArray(',', true, true);
        }
        if (this.awardLock != null && !this.awardLock.Equals(string.Empty))
        {
            listAwardLock = this.awardLock.ToArray(',', true, true);
        }
        info = _info;
    }
}

public class TipInBag : MonoBehaviour
{
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Text txtInfo;
    [SerializeField]
    private Button btnInBag;
    [SerializeField]
    private Button btnClose;
    [SerializeField]
    private CellItemList cellAwardList;
    [SerializeField]
    private RectTransform rtfContent;

    private string award;

    private TipInBagVO tipVo;

    static TipInBag instance;

    static System.Action closeCB = null;
    public void OnBeforeEnter()
    {
        instance = this;
        object data = UIViewPipeline.Get(typeof(TipInBag).Name);
        // Exact type checks: data of any other type initializes neither mode.
        if (data.GetType() == typeof(TipInBagVO))
        {
            tipVo = data as TipInBagVO;
            InitTowerBag();
        }
        else if (data.GetType() == typeof(string))
        {
            award = data.ToString();
            Init(award);
        }
    }
    void Init(string awardList)
    {

        txtInfo.gameObject.SetActive(false);
        award = awardList;
        string[] awardArr = award.Split(',');
        int length = awardArr.Length;

        // Two or fewer awards centre the content by moving the pivot to the middle.
        if (length <= 2)
        {
            rtfContent.pivot = new Vector2(0.5f, 0.5f);
        }
        cellAwardList.newObjCB = awardCellCB;
        cellAwardList.setData(award);
    }

    void awardCellCB(GameObject item, CommonCell cell, int index)
    {
        Transform parent = item.transform.FindChild("contParent");
        Transform txtUnlock = item.transform.FindChild("txt_unlock");
        if (txtUnlock)
        {
            txtUnlock.gameObject.SetActive(false);
        }
        parent.gameObject.SetActive(true);
        cell.transform.SetParent(parent, false);
    }

    void InitTowerBag()
    {
        txtInfo.gameObject.SetActive(true);
        txtInfo.text = tipVo.info;
        string awards = string.Empty;
        // Locked awards go first, so indexes below listAwardLock.Length in towerAwardCellCB are exactly
        // the locked cells.
        if (tipVo.listAwardLock != null && tipVo.listAwardLock.Length > 0)
        {
            for (int i = 0; i < tipVo.listAwardLock.Length; i++)
            {
                // Locked awards are joined first, so their indexes are 0 to
                // listAwardLock.Length-1. For example, locked ["a","b"] and unlocked ["c"] give
                // "a,b,c", where index 2 is unlocked.
                awards += (i > 0 ? "," : string.Empty) + tipVo.listAwardLock[i];
            }
        }
        if (tipVo.listAward != null && tipVo.listAward.Length > 0)
        {
            for (int i = 0; i < tipVo.listAward.Length; i++)
            {
                // A comma is left out only while the joined string is still empty, so there is no
                // leading separator when there are no locked awards.
                if (awards.Equals(string.Empty))
                {
                    awards += (i > 0 ? "," : string.Empty) + tipVo.listAward[i];
                }
                else
                {
                    awards += "," + tipVo.listAward[i];
                }

            }
        }
        int length = awards.ToArray(',').Length;
        if (length <= 2)
        {
            rtfContent.pivot = new Vector2(0.5f, 0.5f);
        }
        cellAwardList.newObjCB = towerAwardCellCB;
        cellAwardList.setData(awards);
    }

    void towerAwardCellCB(GameObject item, CommonCell cell, int index)
    {
        Transform parent = item.transform.FindChild("contParent");
        Transform txtUnlock = item.transform.FindChild("txt_unlock");
        // A txt_unlock label is shown on locked cells and hidden on the rest, because the item
        // prefab is reused for both.
        if (tipVo.listAwardLock != null && index < tipVo.listAwardLock.Length)
        {
            if (txtUnlock)
            {
                txtUnlock.gameObject.SetActive(true);
            }
        }
        else
        {
            if (txtUnlock)
            {
                txtUnlock.gameObject.SetActive(false);
            }
        }
        parent.gameObject.SetActive(true);
        cell.transform.SetParent(parent, false);
    }

    public void OnEnter()
    {

    }

    /// <summary>
    /// Returns while a popup exists. instance is set in OnBeforeEnter, so the check applies once
    /// the view has entered. closeCB is static and is replaced on each successful call.
    /// </summary>
    public static void Show(object data, System.Action _closeCB = null)
    {
        if (instance)
        {
            return;
        }
        closeCB = _closeCB;
        UIViewSwitcher.LoadToState(UIController.instance.canvasFront.transform, typeof(TipInBag).Name, ViewState.Show, data, true);
    }

    /// <summary>
    /// Only the string mode shows the award list again after closing. The VO mode just closes.
    /// </summary>
    public void OnClose()
    {
        MainController.CloseUI(typeof(TipInBag).Name);
        if (tipVo == null)
        {
            DataPort.tip.ViewAwardList(award);
        }
    }

    void OnDestroy()
    {
        // The close callback runs once from OnDestroy and is cleared afterwards, so it also runs
        // when the view is destroyed without OnClose.
        if (closeCB != null)
        {
            closeCB();
        }
        closeCB = null;
        instance = null;
    }
}
