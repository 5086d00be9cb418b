/*
 * Shows a single confirmation panel built on demand from a Resources prefab, keeping its text and
 * result callback in static fields. showTip stores both and fills the panel's text. confirmUI and
 * closeUI pass true or false to the callback once and then destroy the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TipConfirmPanel : MonoBehaviour
{
	public Text infoText;

	private static string infoStr;

	private static Action<bool> confirmFunc = null;

	private static TipConfirmPanel _instance;

	public static TipConfirmPanel Instance
	{
		get
		{
			// Unity's overloaded bool test also treats a destroyed panel as missing, so a fresh
			// one is instantiated in that case.
			if (!_instance)
			{
				GameObject original = Resources.Load<GameObject>("prefab/FuncModule/tipConfirmPanel");
				_instance = UnityEngine.Object.Instantiate<GameObject>(original).GetComponent<TipConfirmPanel>();
			}
			return _instance;
		}
	}

	public static void showTip(string info, Action<bool> _confirmFunc = null)
	{
		infoStr = info;
		// A second showTip before the panel closes replaces the earlier callback, which then never
		// runs.
		confirmFunc = _confirmFunc;
		Instance.setPro();
	}

	public void setPro()
	{
		infoText.text = infoStr;
	}

	/// <summary>
	/// Clears the static state, so the next Instance call (one from the callback too) builds a new
	/// panel, then runs the callback with true.
	/// </summary>
	public void confirmUI()
	{
		if (SoundManage.single)
		{
			SoundManage.single.PlaySoundEF(SoundManage.NAME_EF_CLICK);
		}
		Action<bool> func = confirmFunc;
		confirmFunc = null;
		_instance = null;
		if (func != null)
		{
			func(true);
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void closeUI()
	{
		if (SoundManage.single)
		{
			SoundManage.single.PlaySoundEF(SoundManage.NAME_EF_CLICK);
		}
		Action<bool> func = confirmFunc;
		confirmFunc = null;
		_instance = null;
		if (func != null)
		{
			func(false);
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
