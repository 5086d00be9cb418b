/*
 * Fills a generic tip dialog from a TipDialogVo and routes its buttons to the vo's callbacks.
 * OnBeforeEnter pulls the vo from UIViewPipeline, while OpenUI takes it directly; both go through
 * Reset, which falls back to localized labels when the vo leaves the title or button names empty.
 * Closing either hides the view through UIViewSwitcher or destroys this object, depending on the
 * static instance. The CardAnimEquipEff effect is hidden while the dialog is open and restored in
 * OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TipDialog : MonoBehaviour
{
	[SerializeField]
	private Text txtTitle;

	[SerializeField]
	private Text txtContent;

	[SerializeField]
	private Button btnCancel;

	[SerializeField]
	private Text txtEnter;

	[SerializeField]
	private Text txtCancel;

	[SerializeField]
	private Button btnEnter;

	[SerializeField]
	private RichButton btnRichEnter;
  public static TipDialog instance = null;
  private TipDialogVo tipVo;

  public void OnBeforeEnter()  {
    if (CardAnimEquipEff.instance) {
      CardAnimEquipEff.instance.showHideEff(false);
    }
    TipDialogVo vo = UIViewPipeline.Get("TipDialog", false) as TipDialogVo;
    Reset(vo);
  }

  public void OpenUI(TipDialogVo vo) {
    Reset(vo);
  }
    private void Reset(TipDialogVo vo)
    {
        tipVo = vo;
        string label = string.Empty;
        // On the cover scene, the title and button texts get the cover-language fonts.
        if (SceneManager.GetActiveScene().name.Equals(DataConfig.coverName))
        {
            txtTitle.font = LanguageCoverData.GetFontLanguage(0);
            txtEnter.font = LanguageCoverData.GetFontLanguage(0);
            txtCancel.font = LanguageCoverData.GetFontLanguage(1);
        }
        if (vo.title.Equals(string.Empty))
        {
            // An empty localized title falls back to cover text 93; the button labels below follow
            // the same pattern with entries 94 and 95.
            label = Language.Get(38, null, '#');
            txtTitle.text = ((!label.Equals(string.Empty)) ? Language.Get(38, null, '#') : LanguageCoverData.GetCover(93, null, '#'));
        }
        else
        {
            txtTitle.text = vo.title;
        }
        txtContent.text = vo.content;
        btnEnter.gameObject.SetActive(vo.isAnswer);
        btnCancel.gameObject.SetActive(!vo.isHidCancel);
        txtContent.alignment = vo.align;
        if (tipVo.enterBtnName != string.Empty)
        {
            txtEnter.text = tipVo.enterBtnName;
        }
        else
        {
            label = Language.Get(1, null, '#');
            txtEnter.text = ((!label.Equals(string.Empty)) ? Language.Get(1, null, '#') : LanguageCoverData.GetCover(94, null, '#'));
        }
        if (tipVo.cancelBtnName != string.Empty)
        {
            txtCancel.text = tipVo.cancelBtnName;
        }
        else
        {
            label = Language.Get(2, null, '#');
            txtCancel.text = ((!label.Equals(string.Empty)) ? Language.Get(2, null, '#') : LanguageCoverData.GetCover(95, null, '#'));
        }
        TipDialogVoType type = tipVo.type;
        // The rich button is hidden first so that a reused dialog of a plain type does not keep
        // it. The RICH type then replaces the plain enter button, even when isAnswer showed it.
        btnRichEnter.gameObject.SetActive(false);
        if (type == TipDialogVoType.RICH)
        {
            btnEnter.gameObject.SetActive(false);
            btnRichEnter.initData(tipVo.enterContent, tipVo.icon, tipVo.num);
            btnRichEnter.gameObject.SetActive(true);
        }
    }

  public void OnClickBack () {
    if (tipVo.isClickBackClose) {
      OnCancel();
    }
  }

  public void OnCancel () {
    if (TipDialog.instance == null) {
        UIViewSwitcher.LoadToState(null, "TipDialog", ViewState.Hide, null, false, false, false, null, false);
    } else {
        UnityEngine.Object.Destroy(base.gameObject);
    }
    // Object.Destroy is deferred to the end of the frame, so OnDestroy has not yet cleared tipVo
    // when the callback is read here.
    if (tipVo.onCancel != null) {
      tipVo.onCancel();
    }
  }

  public void OnEnter () {
    if (TipDialog.instance == null) {
        UIViewSwitcher.LoadToState(null, "TipDialog", ViewState.Hide, null, false, false, false, null, false);
    } else {
        UnityEngine.Object.Destroy(base.gameObject);
    }
    if (tipVo.onEnter != null) {
      tipVo.onEnter();
    }
  }

  private void OnDestroy () {
    if (CardAnimEquipEff.instance) {
      CardAnimEquipEff.instance.showHideEff(true);
    }
    tipVo = null;
    TipDialog.instance = null;
  }
}
