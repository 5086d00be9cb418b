/*
 * Shows a positioned popup for gem actions on equipment or for a custom menu of labelled actions.
 * TipEquipStoneConfirmVo carries either the gem, equip and slot for the gem buttons, or a title,
 * content and label-to-action dictionary from which UpdateUI builds one button per key. The popup
 * is placed at the vo's position and, after a short delay, shifted to stay inside its canvas. Each
 * gem button sends a Gem request through SocketController and, in its callback, runs
 * OnConfirmSuccess and closes the view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonData
{
	public string label;

	public System.Action<string> act;
}

public class TipEquipStoneConfirmVo
{
	public int type;

	public User_gem gem;

	public User_equip equip;

	public Vector3 position;

	public int gemPosition;

	public System.Action OnConfirmSuccess;

	public string title;

	public string content;

	public Dictionary<string, System.Action> dic = null;

	/// <summary>
	/// Gem mode; gemPosition defaults to -1 when no slot is given.
	/// </summary>
	public TipEquipStoneConfirmVo(int type, User_equip equip, User_gem gem, Vector3 _pos, int gemPosition = -1)
	{
		this.type = type;
		this.gem = gem;
		this.equip = equip;
		this.gemPosition = gemPosition;
		position = _pos;
	}

	/// <summary>
	/// Menu mode; each key of dic becomes a button label, and its action runs on click.
	/// </summary>
	public TipEquipStoneConfirmVo(string title, string content, Dictionary<string, System.Action> dic, Vector3 _pos)
	{
		this.title = title;
		this.content = content;
		this.dic = dic;
		position = _pos;
	}

	public void OnDestroy()
	{
		OnConfirmSuccess = null;
	}
}

public class TipEquipStoneConfirmController : UIViewController<TipEquipStoneConfirmVo>
{
	[SerializeField]
	private Text txtTitle;

	[SerializeField]
	private Text txtContent;

	[SerializeField]
	private RectTransform rectBg;

	private Vector3 posFrame;

	/// <summary>
	/// This serialized field hides Component.transform inside the class, so transform below is the
	/// button container, not this object's own transform.
	/// </summary>
	[SerializeField]
	private Transform transform;

	[SerializeField]
	private Button pref;

	private List<Button> listButton = new List<Button>();

	public override void UpdateUI()
	{
        base.UpdateUI();
        txtTitle.text = base.Data.title;
		txtContent.text = base.Data.content;
		posFrame = data.position;
		rectBg.position = posFrame;
		rectBg.AddAnchorPositionY(44f);
        if (data.dic != null)
        {
            foreach (string title in data.dic.Keys)
            {
                Button item = Object.Instantiate(pref);
                item.transform.SetParent(transform, false);
                item.GetComponentInChildren<Text>().text = title;
                item.name = title;
                // The lookup uses item.name, which is set to the dictionary key above, so each
                // click finds its action by label.
                item.onClick.AddListener(delegate
                {
                    ActionByName(item.name);
                });
                listButton.Add(item);
            }
        }

		// Invoked after 0.05 seconds, so the content height is read then rather than during this
		// update.
		Invoke("UpdateUIBgRect", 0.05f);
	}

	private void ActionByName(string name)
	{
		if (base.Data.dic.ContainsKey(name))
		{
			base.Data.dic[name]();
		}
	}

	private void UpdateUIBgRect()
	{
		Vector2 sizeDelta = rectBg.sizeDelta;
		// The copied height is used only in the clamp checks; rectBg's own size is never written.
		sizeDelta.y = txtContent.rectTransform.sizeDelta.y;
		Vector2 anchoredPosition = rectBg.anchoredPosition;
		Canvas canvas = GetComponentInParent<Canvas>();
		Vector2 canvasSize = canvas.transform.rectTransform().sizeDelta;
		// This is the left-edge clamp. With a canvas width of 1280, a width of 400 and x of -500,
		// 200+500 exceeds 640, so x becomes -440 and the left edge sits at -640. The next branch
		// does the same for the right edge, and the y checks repeat this vertically.
		if (sizeDelta.x / 2f - anchoredPosition.x > canvasSize.x / 2f)
		{
			anchoredPosition.x = sizeDelta.x / 2f - canvasSize.x / 2f;
			rectBg.anchoredPosition = anchoredPosition;
		}
		else if (sizeDelta.x / 2f + anchoredPosition.x > canvasSize.x / 2f)
		{
			anchoredPosition.x = canvasSize.x / 2f - sizeDelta.x / 2f;
			rectBg.anchoredPosition = anchoredPosition;
		}
		if (sizeDelta.y / 2f - anchoredPosition.y > canvasSize.y / 2f)
		{
			anchoredPosition.y = sizeDelta.y / 2f - canvasSize.y / 2f;
			rectBg.anchoredPosition = anchoredPosition;
		}
		else if (sizeDelta.y / 2f + anchoredPosition.y > canvasSize.y / 2f)
		{
			anchoredPosition.y = canvasSize.y / 2f - sizeDelta.y / 2f;
			rectBg.anchoredPosition = anchoredPosition;
		}
	}

	private void OnDestroy()
	{
		WeakTip.onClickBtnNext(null, "CloseStoneTip");
		Data.OnDestroy();
		if (listButton != null)
		{
			foreach (Button item in listButton)
			{
				UnityEngine.Object.Destroy(item.gameObject);
			}
			listButton.Clear();
		}
		listButton = null;
	}

	public void OnClickUpgrade()
	{
		LitJson.JsonData jsonData = new LitJson.JsonData();
		jsonData["equipid"] = base.Data.equip.id;
		jsonData["gid"] = base.Data.gem.gid;
		jsonData["index"] = base.Data.gemPosition;
		SocketController.api("Gem.Lvup", jsonData, delegate
		{
			if (base.Data.OnConfirmSuccess != null)
			{
				base.Data.OnConfirmSuccess();
			}
            MainController.CloseUI("tipEquipStoneConfirm", true);
        }, true);
	}

	public void OnClickMosaic()
	{
		LitJson.JsonData jsonData = new LitJson.JsonData();
		jsonData["equipid"] = base.Data.equip.id;
		jsonData["gid"] = base.Data.gem.gid;
		jsonData["index"] = base.Data.gemPosition;
		SocketController.api("Gem.Mosaic", jsonData, delegate
		{
			if (base.Data.OnConfirmSuccess != null)
			{
				base.Data.OnConfirmSuccess();
			}
            MainController.CloseUI("tipEquipStoneConfirm", true);
        }, true);
	}

	public void OnClickCompose()
	{
		// Gem.Composite is sent only for type 1 vos; other types do nothing here.
		if (base.Data.type == 1)
		{
			LitJson.JsonData jsonData = new LitJson.JsonData();
			jsonData["gid"] = base.Data.gem.gid;
			jsonData["type"] = 0;
			SocketController.api("Gem.Composite", jsonData, delegate
			{
				if (base.Data.OnConfirmSuccess != null)
				{
					base.Data.OnConfirmSuccess();
				}
                MainController.CloseUI("tipEquipStoneConfirm", true);
            }, true);
		}
	}

	public void OnClickTakeOff()
	{
		LitJson.JsonData jsonData = new LitJson.JsonData();
		jsonData["type"] = 0;
		jsonData["id"] = base.Data.equip.id;
		// The slot is found by matching the gem's gid against the equip's gem strings, and -1 is
		// sent when there is no match.
		jsonData["index"] = FindIndex(base.Data.equip, base.Data.gem);
		SocketController.api("Gem.TakeOff", jsonData, delegate
		{
			if (base.Data.OnConfirmSuccess != null)
			{
				base.Data.OnConfirmSuccess();
			}
            MainController.CloseUI("tipEquipStoneConfirm", true);
        }, true);
	}

	private int FindIndex(User_equip ue, User_gem gem)
	{
		string[] array = ue.gem;
		string b = gem.gid.ToString();
		int result = -1;
		for (int i = 0; i < array.Length; i++)
		{
			if (b == array[i])
			{
				result = i;
				break;
			}
		}
		return result;
	}
}
