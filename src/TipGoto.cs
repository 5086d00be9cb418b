/*
 * Shows a short-lived notice with text, an icon and an optional go-to button, and hides it after
 * closeTime seconds. Notices waiting in the static queueData are shown one at a time. CloseTip
 * hides the view and, one second later, ShowTip dequeues the next notice and Reset restarts the
 * timer. When the queue is empty, CloseTip switches the view to Hide. The static isHide flag, set
 * through SetShowHide, makes Reset and EnqueueData hide the object instead of acting, and turning
 * display back on resumes the queue.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using MilitaryChess.GulfTreasure;

public class TipGoto : MonoBehaviour
{
	[SerializeField]
	private Text txtInfo;
    [SerializeField]
	private Image imgIcon;
    [SerializeField]
	private Button btnGoto;
    [SerializeField]
	private GameObject objFlower999Ani;

	private TipGotoData tipVo;

	public static Queue<TipGotoData> queueData = new Queue<TipGotoData>();//记录数据列队

	public static TipGoto instance = null;

	public static bool isHide = false;

	void Awake()
	{
		instance = this;
	}

	public void OnBeforeEnter()
	{
		TipGotoData _tipVo = UIViewPipeline.Get(typeof(TipGoto).Name) as TipGotoData;
		Reset(_tipVo);
	}

	public void Reset(TipGotoData vo)
	{
		// 筛选是否隐藏的开关
		if ( isHide )
		{
			instance.gameObject.SetActive(false);
			return;
		}
		// Cancels any pending CloseTip or ShowTip, so an earlier timer cannot cut this notice
		// short.
		CancelInvoke();
		//保存一份数据
		tipVo = vo;
		//进行UI的更新
		txtInfo.text = tipVo.info;
		// The icon is shown by default. Its sprite is replaced only when one is given, so a notice
		// without a sprite keeps the previous one.
		imgIcon.gameObject.SetActive(true);
		if (tipVo.sprIcon != null)
		{
			imgIcon.sprite = tipVo.sprIcon;
			imgIcon.SetNativeSize();
		}
		btnGoto.gameObject.SetActive(tipVo.isShowBtn);
		// The object is reused between notices, so the Flower999 layout is undone here before the
		// switch may apply it again.
		objFlower999Ani.SetActive(false);
		txtInfo.alignment = TextAnchor.MiddleLeft;
		switch (tipVo.tipGotoType)
		{
            case TipGotoType.GulfTreasure:
                break;
		case TipGotoType.Flower999:
			imgIcon.gameObject.SetActive(false);
			objFlower999Ani.SetActive(true);
			txtInfo.alignment = TextAnchor.MiddleCenter;
			break;
		case TipGotoType.三国历练:
			break;
		}
		// Schedules the close after closeTime seconds, which defaults to 2 in TipGotoData.
		Invoke("CloseTip", tipVo.closeTime);
	}
	/// <summary>
	/// 关闭这条提示
	/// </summary>
	private void CloseTip()
	{
		// With more notices queued, the view stays loaded but inactive for one second, then
		// ShowTip reactivates it with the next notice.
		if (queueData.Count > 0)
		{
			instance.gameObject.SetActive(false);
			Invoke("ShowTip",1);
		}
		else
		{
			UIViewSwitcher.LoadToState(null, typeof(TipGoto).Name, ViewState.Hide);
		}
	}
	/// <summary>
	/// 开始显示下一条数据
	/// </summary>
	private void ShowTip()
	{
		instance.gameObject.SetActive(true);
		Reset(queueData.Dequeue());
	}
	/// <summary>
	/// 把数据压入到Queue列队
	/// </summary>
	/// <param name="_vo"></param>
	public void EnqueueData(TipGotoData _vo)
	{
		// While notices are hidden, the notice is dropped rather than queued.
		if (isHide)
		{
			instance.gameObject.SetActive(false);
			return;
		}
		queueData.Enqueue(_vo);
	}

	public void OnClickGoto()
	{
		switch (tipVo.tipGotoType)
		{
		// If the treasure bay function is not open, a system notice appears and the method
		// returns, leaving this notice and its timer running.
		case TipGotoType.GulfTreasure:
			if (!OpenFunc.IsOpen(BtnFuncCellType.c藏宝海湾)) {
				
				DataPort.tip.ViewSys("藏宝海湾未开放");
				return;
			}

			UISceneLoader.Create (new UISceneLoadConfig ("scene_gulftreasure"), new UISceneLoadConfig ("Main"), true, "GulfTreasure", true);
			break;
		case TipGotoType.三国历练:
			break;
		}

		// After any jump, the view is hidden and its timers are cancelled, so CloseTip will not
		// run again.
		UIViewSwitcher.LoadToState(null, typeof(TipGoto).Name, ViewState.Hide);

		CancelInvoke();
	}
	/// <summary>
	/// TIP的开关
	/// </summary>
	/// <param name="_isShow">If set to <c>true</c> _isShow.</param>
	public static void SetShowHide(bool _isShow)
	{
		// isHide is stored even when no instance exists, so a view loaded later still honours it.
		isHide = !_isShow;
		if (instance == null)
		{
			return;
		}
		if(_isShow)
		{
			if ( queueData.Count > 0)
			{
				instance.ExeInvoke();
			}
			else
			{
                // With nothing queued, the view is reactivated only when GulfTreasure asks for it.
                // Otherwise it is switched to Hide.
                if (GulfTreasure.instance != null && GulfTreasure.instance.IsCheckShowTipGoto())
                {
                    instance.gameObject.SetActive(_isShow);
                }
                else
                {
                    UIViewSwitcher.LoadToState(null, typeof(TipGoto).Name, ViewState.Hide);
                }
			}
		}
		else
		{
			instance.gameObject.SetActive(_isShow);
		}
	}

	public void ExeInvoke()
	{
		Invoke("ShowTip",1);
	}

	void OnDestroy()
	{
		CancelInvoke();
		tipVo = null;
		instance = null;
	}
}

/// <summary>
/// By default a notice closes after 2 seconds, shows the go-to button and uses the GulfTreasure
/// type.
/// </summary>
public class TipGotoData
{
	public Sprite sprIcon;
	public string info = string.Empty;
	public int closeTime = 2;
	public bool isShowBtn = true;
	public TipGotoType tipGotoType = TipGotoType.GulfTreasure;
}
