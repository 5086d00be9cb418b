/*
 * Shows a preview panel of upcoming functions: a table of entries and the details of the selected
 * one. Show loads the prefab from the "town/ui" bundle, loading it asynchronously first if it is
 * not available. It then instantiates the prefab under the parent and passes the list through
 * setData. Start then builds the first details view. Clicking a cell calls selectEvent, which
 * swaps dataCurr, rebuilds the text and reloads the table so the highlight follows. The static
 * instance, set in Awake and cleared in OnDestroy, makes Show return early while a copy exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
/**
 * 
 * 
 * show 预告界面
 * 
 * **/

public class TipFuncTrailer : MonoBehaviour
{
    [SerializeField]
	private TableView tbView;
    [SerializeField]
	private Text txt_info1;
	[SerializeField]
	private Text txt_info2;
	[SerializeField]
	private GameObject cellRES;

	private List<Base_openFunc> dataList;

	private Base_openFunc dataCurr;

	public static TipFuncTrailer  instance;
	void Awake()
	{
		instance = this;
		// Every row is 130 units tall. A cell is created from cellRES only when the table has none
		// to reuse.
		tbView.delegateNumberOfCells = delegate(TableView t) {
			return dataList.Count;
		};
		tbView.delegateSizeOfIndex = delegate(TableView t, int i) {
			return 130f;
		};
		tbView.delegateTransformOfIndex = delegate(TableView t, int i) {
			RectTransform rectTransform = t.DequeueReusableCell(i);
			if (rectTransform == null) {
				rectTransform = GameObject.Instantiate(cellRES).GetComponent<RectTransform>();
			}
			TipFuncTrailerCell tipFuncTrailerCell = rectTransform.gameObject.GetComponent<TipFuncTrailerCell>();
			// The last argument is true only for the current entry, which marks it as selected in
			// its cell.
			tipFuncTrailerCell.setData(dataList[i], selectEvent, dataCurr == dataList[i]);
			return rectTransform;
		};
	}
	void Start()
	{
		updataUI();
	}

	/// <summary>
	/// A null or empty list is ignored, leaving dataList and dataCurr unset. In Show, setData runs
	/// right after Instantiate, so the data is in place before Start calls updataUI.
	/// </summary>
	public void setData(List<Base_openFunc> _voList)
	{
		if (_voList == null) {
			return;
		}
		if (_voList.Count == 0) {
			return;
		}
		this.dataList = _voList;
		this.dataCurr = this.dataList [0];
	}
	void updataUI()
	{
		string text = "【" + dataCurr.name2 + "】\n";
		// Entries gated by a mission show the level line and then a prefix chosen by openType,
		// followed by the mission name from base_mission. If that mission row is missing, only the
		// name line is shown.
		if (dataCurr.openType != 0 && dataCurr.mid != 0) {
			Base_mission bm = Singleton.Instance.DBH.SelectFirstDB<Base_mission>("base_mission", "id=" + dataCurr.mid, string.Empty);
			if (bm != null) {
				text = text + Language.Get(132, new string[] { dataCurr.lv.ToString () }) + "\n";
				text = text + ((dataCurr.openType == 2) ? Language.Get(5) : Language.Get(67)) + Language.Get(135) + bm.name;
			}
		} else if (dataCurr.lv > 0) {
			text = text + Language.Get(132, new string[] { dataCurr.lv.ToString () }) + "\n";
			if (dataCurr.vipLv > 0) {
				text += Language.Get(133, new string[] { dataCurr.vipLv.ToString () });
			}
		} else if (dataCurr.vipLv > 0) {
			text += Language.Get(133, new string[] { dataCurr.vipLv.ToString () });
		}
		this.txt_info1.text = text;
		this.txt_info2.text = dataCurr.info;
		tbView.ReloadData(-2, false);
	}
	public static void Show(Transform _parent, List<Base_openFunc> _voList)
	{
		if (instance) {
			return;
		}
		GameObject gameObject = LoadManager.GetBundleAsset<GameObject>("town/ui", "TipFuncTrailer");
		if (gameObject == null) {
			AppLoad.LoadAsset("town/ui", "TipFuncTrailer", delegate {
				gameObject = LoadManager.GetBundleAsset<GameObject>("town/ui", "TipFuncTrailer");
				GameObject _view = Instantiate(gameObject);
				_view.transform.SetParent(_parent, false);
				_view.GetComponent<TipFuncTrailer>().setData(_voList);
			});
		} else {
			GameObject _view = Instantiate(gameObject);
			_view.transform.SetParent(_parent, false);
			_view.GetComponent<TipFuncTrailer>().setData(_voList);
		}
	}
	void selectEvent(Base_openFunc _data)
	{
		// Clicking the already selected entry does nothing, which avoids an unneeded text rebuild
		// and table reload.
		if (_data == dataCurr) {
			return;
		}
		dataCurr = _data;
		updataUI();
	}
	public void onClickClose()
	{
		if (instance == null) {
			return;
		}
		// Destroys the static instance, not necessarily this component. OnDestroy then clears
		// instance.
		Destroy (instance.gameObject);
	}
	void OnDestroy()
	{
		instance = null;
	}
}
