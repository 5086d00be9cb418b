/*
 * Lets the player spend experience bottles on a pet, and tells the server how many were used only
 * when the panel closes or another view opens. Before the view shows, it picks the pet from the
 * view pipeline and copies the exp-bottle stacks into a private list. It then binds each bottle
 * widget to its matching copy and wires the bottle and progress-bar callbacks. SaveUseItem
 * compares those copies against the live bag and posts the difference as one request. The progress
 * bar reports a level-up through UpLvCallBack, which plays an effect and sets a flag that
 * CheckUpLv clears on its first read.
 */
using LitJson;
using SimpleSQL;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class HeroUpExpController : UIViewController<User_pet>
{
    [SerializeField]
    HeroModel model;
    [SerializeField]
    private HeroUpExpBottle[] expBottles;
    public HeroExpProg expProg;

    /// <summary>
    /// Set by UpLvCallBack and cleared by the first CheckUpLv call that sees it, so each level-up
    /// is reported once.
    /// </summary>
    private bool isUpLv = false;

    /// <summary>
    /// Working copies of the bag's exp-bottle stacks. The live bag count minus a copy's count is
    /// treated as the amount used and sent in SaveUseItem.
    /// </summary>
    List<User_item> ls = new List<User_item>();

    /// <summary>
    /// Static handle set in Awake and cleared in OnDestroy.
    /// </summary>
    public static HeroUpExpController Instance = null;

    protected override void Awake()
    {
        base.Awake();

        Instance = this;
    }

    void OnDestroy()
    {
        Instance = null;
        ls = null;
    }

    public override void UpdateUI()
    {
        expProg.Data = data;
    }

    public void OnOpenGetWay(int i)
    {
        // Pending uses are posted first with isClose false, so the view stays open. The tip opens
        // after the server reply, or at once if nothing was used; i indexes ITEM_EXP_BOTTLE in the
        // same order as expBottles.
        SaveUseItem(false, () =>
        {
            var baseItem = Singleton.Instance.DBH.GetBaseData<Base_item>(BaseIDSet.ITEM_EXP_BOTTLE[i]);
            DataPort.tip.ViewData(baseItem, OnClickAddCell);
        });
    }

    void OnClickAddCell(GameObject o)
    {
        var view = o.GetComponent<UIView>();
        // The 3D model is hidden when the tip enters its first state and shown again after it
        // enters its second state.
        view.stateTransform[0].callBeforeEnterState.AddListener(() => model.gameObject.SetActive(false));
        view.stateTransform[1].callAfterEnterState.AddListener(() => model.gameObject.SetActive(true));
    }

    protected override void OnBeforeShow()
    {
        // Uses the HeroUpgrade pipeline entry, and falls back to the pet held by the
        // HeroPetProperty entry when that is null.
        Data = (User_pet)UIViewPipeline.Get(UIViewName.HeroUpgrade, false);
        if (Data == null)
        {
            var vo = (HeroPetData)UIViewPipeline.Get(UIViewName.HeroPetProperty, false);
            Data = vo.userPet;
        }

        model.Data = data;

        expProg.UpLvCallBack = UpLvCallBack;

        FollowObjRes follow = model.gameObject.GetComponent<FollowObjRes>();
        if (follow != null)
        {
            follow.enabled = false;
        }
        // Must run before the loop, which looks each bottle up in the freshly copied list.
        CopyItem();
        for (var i = 0; i < expBottles.Length; i++)
        {
            // Bottle widget i pairs with id ITEM_EXP_BOTTLE[i]; a bottle with no stack in the bag
            // gets null data and no callbacks.
            var item = ls.Find(u => u.iid == BaseIDSet.ITEM_EXP_BOTTLE[i]);
            var bottle = expBottles[i];
            if (item != null)
            {
                bottle.userPet = Data;
                bottle.onAddExp = new Action<HeroUpExpBottle>(OnAddExp);
                bottle.Data = item;
            }
            else
            {
                bottle.Data = null;
            }
        }

        // Stays hidden until OnAfterShow turns it back on.
        model.gameObject.SetActive(false);
    }

    void UpLvCallBack()
    {
        isUpLv = true;

        // The pooled effect is parented to the model on layer 12, placed 60 units back on z, and
        // returned to the pool after 1.67 s.
        GameObject upText = ObjectPoolManager.Spawn(HeroPetProperty.instance.preEff[3]);
        upText.transform.parent = model.gameObject.transform;
        upText.SetLayerRecursively(12);
        upText.transform.localPosition = new Vector3(0f, 0f, -60f);
        upText.transform.localScale = Vector3.one;
        upText.AddComponent<ObjectDestroyInPool>().delayTime = 1.67f;
    }

    void CopyItem()
    {
        // Cleared first so each opening starts from current bag counts instead of stacking on old
        // copies.
        ls.Clear();
        List<User_item> list = DataPort.item.GetAllExpBottle();
        for (int i = 0, len = list.Count; i < len; i++)
        {
            ls.Add(list[i].Copy());
        }
    }

    public void OnClickCloseUI()
    {
		SaveUseItem ();
    }

    /// <summary>
    /// Builds parallel comma lists of ids and used counts. For example, ids 101 and 102 with bag 10
    /// vs copy 7 and bag 4 vs copy 1 give iid "101,102" and num "3,1"; a stack whose counts are
    /// equal is left out.
    /// </summary>
    void SaveUseItem(bool isClose = true, Action callBack = null)
    {
        var useIid = string.Empty;
        var useNum = string.Empty;
        if (ls.Count > 0)
        {
            for (int i = 0, len = ls.Count; i < len; i++)
            {
                var item = DataPort.item.GetUserBag(ls[i].iid);
                if (item != null && item.num > ls[i].num)
                {
                    useIid = useIid == string.Empty ? ls[i].iid.ToString() : useIid + "," + ls[i].iid;
                    useNum = useNum == string.Empty ? (item.num - ls[i].num).ToString() : useNum + "," + (item.num - ls[i].num);
                }
            }
        }
        // With nothing used, no request is sent; here both the hide and the callback can run,
        // while after a server reply only one of them runs.
        if (useIid == string.Empty)
        {
            if (isClose)
                UIViewSwitcher.SetState(UIViewName.HeroUpExp, ViewState.Hide);
            if (callBack != null)
                callBack();
        }
        else
        {
            JsonData jsonData = new JsonData();
            jsonData["id"] = data.id;
            jsonData["iid"] = useIid;
            jsonData["num"] = useNum;
            SocketController.api("Pet.UpPetLv", jsonData, (j) =>
            {
                if (isClose)
                    UIViewSwitcher.SetState(UIViewName.HeroUpExp, ViewState.Hide);
                else if (callBack != null)
                    callBack();
            }, true);
        }
    }

    protected override void OnAfterShow()
    {
        base.OnAfterShow();
        model.gameObject.SetActive(true);
    }

    protected override void OnBeforeHide()
    {
        base.OnBeforeHide();
        model.gameObject.SetActive(false);
    }

    /// <summary>
    /// True once the pet's level from the progress bar has reached the player role's level or gone
    /// past it.
    /// </summary>
    public bool checkLvMax()
    {
        if (DataPort.user.Role.lv <= expProg.GetCurLv(data))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Read-once check: returns true at most once per level-up flagged by UpLvCallBack.
    /// </summary>
    public bool CheckUpLv()
    {
        if (isUpLv)
        {
            isUpLv = false;
            return true;
        }
        return false;
    }

    public int GetCurLv()
    {
        return expProg.GetCurLv(data);
    }

    void OnAddExp(HeroUpExpBottle bottle)
    {
        UpdateUI();
        MasterAudio.PlaySound("Click2");
    }
}
