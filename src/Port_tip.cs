using System;
using UnityEngine;

/// <summary>
/// Tells the player things: messages, dialogs, questions, awards and item tips, each in its view.
/// </summary>
public class Port_tip : IPort
{
    /// <summary>
    /// A short message that closes by itself; with isQueue it waits for the one shown before it.
    /// </summary>
    public void ViewSys(string info, bool isQueue = true)
    {
        TipGotoData vo = new TipGotoData();
        vo.info = info;
        vo.isShowBtn = false;
        if (isQueue && UIViewManager.FindPanel(typeof(TipGoto).Name) != null)
        {
            TipGoto.instance.EnqueueData(vo);
            return;
        }
        UIViewSwitcher.LoadToState(Front(), typeof(TipGoto).Name, ViewState.Show, vo);
    }

    /// <summary>
    /// A system error: one OK button, which runs onEnter.
    /// </summary>
    public void ViewSysErr(string content, Action onEnter)
    {
        TipDialogVo vo = new TipDialogVo();
        vo.content = content;
        vo.isAnswer = true;
        vo.isHidCancel = true;
        vo.isClickBackClose = false;
        vo.onEnter = onEnter;
        Dialog("TipDialog", vo);
    }

    public void ViewDialog(string content)
    {
        TipDialogVo vo = new TipDialogVo();
        vo.content = content;
        Dialog("TipDialog", vo);
    }

    public void ViewDialogTop(string content)
    {
        TipDialogVo vo = new TipDialogVo();
        vo.content = content;
        Dialog("TipDialogTop", vo);
    }

    /// <summary>
    /// A question: OK runs onEnter, Cancel runs onCancel.
    /// </summary>
    public void ViewAnswer(string content, Action onEnter, Action onCancel = null)
    {
        ViewAnswerGo(content, string.Empty, onEnter, onCancel);
    }

    /// <summary>
    /// A question whose OK button reads enterBtnName.
    /// </summary>
    public void ViewAnswerGo(string content, string enterBtnName, Action onEnter, Action onCancel)
    {
        TipDialogVo vo = new TipDialogVo();
        vo.content = content;
        vo.isAnswer = true;
        vo.enterBtnName = enterBtnName;
        vo.onEnter = onEnter;
        vo.onCancel = onCancel;
        Dialog("TipDialog", vo);
    }

    /// <summary>
    /// The awards got ("type_id:count,..."), until the player closes them.
    /// </summary>
    public void ViewAwardList(string award, Action closeCB = null)
    {
        TipInBag.Show(award, closeCB);
    }

    /// <summary>
    /// The tip of an item, equipment, rune or dress, by the kind of data.
    /// </summary>
    public void ViewData(object data, Action<GameObject> onLoaded = null)
    {
        string view = data is Base_dress ? typeof(TipDress).Name
            : data is User_equip || data is Base_equip || data is User_rune || data is Base_rune ? typeof(TipEquip).Name
            : typeof(TipItem).Name;
        UIViewSwitcher.LoadToState(Front(), view, ViewState.Show, data, true, false, false, onLoaded);
    }

    /// <summary>
    /// Where to get an item.
    /// </summary>
    public void ViewGetWayTo(object data)
    {
        MainController.OpenUI(typeof(GetWayTo).Name, Front(), data);
    }

    /// <summary>
    /// Awards ("type_id:count,...") rising one above another.
    /// </summary>
    public void ShowTipAll(string tips)
    {
        UIViewSwitcher.LoadToState(Front(), typeof(TipUp).Name, ViewState.Show, tips);
    }

    /// <summary>
    /// The buy tip of an offer.
    /// </summary>
    public void ViewBuy(TipBuyVo vo)
    {
        UIViewSwitcher.LoadToState(Front(), typeof(TipBuy).Name, ViewState.Show, vo);
    }

    static void Dialog(string view, TipDialogVo vo)
    {
        UIViewSwitcher.LoadToState(Front(), view, ViewState.Show, vo);
    }

    static Transform Front()
    {
        return UIController.instance != null ? UIController.instance.canvasFront.transform : null;
    }

    public void Destroy()
    {
    }
}
