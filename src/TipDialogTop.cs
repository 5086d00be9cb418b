/*
 * Fills a top-layer tip dialog from a TipDialogVo, taken from UIViewPipeline in OnBeforeEnterTop
 * or passed to OpenUI, and runs the vo's onEnter or onCancel after closing. Unlike TipDialog,
 * Reset leaves the cancel text unchanged when cancelBtnName is empty, and this class never touches
 * the CardAnimEquipEff effect. Closing hides the view through UIViewSwitcher when the static
 * instance is null; otherwise it destroys this object, whose OnDestroy clears tipVo and the
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Top-layer version of TipDialog. The title is never defaulted.
/// </summary>
public class TipDialogTop : MonoBehaviour
{
	[SerializeField]
	private Text txtTitle;

	[SerializeField]
	private Text txtTitleLeft;

	[SerializeField]
	private Text txtContent;

	[SerializeField]
	private Button btnCancel;

	[SerializeField]
	private Text txtEnter;

    [SerializeField]
    private Button btnEnter;

    [SerializeField]
	private Text txtCancel;

    [SerializeField]
    private RichButton btnRichEnter;

    public static TipDialogTop instance = null;
    private TipDialogVo tipVo;

  public void OnBeforeEnterTop () {
    TipDialogVo vo = UIViewPipeline.Get("TipDialogTop", false) as TipDialogVo;
    Reset(vo);
  }
  private void Reset(TipDialogVo vo)
    {
        tipVo = vo;
        string label = string.Empty;
        txtTitle.text = vo.title;
        txtContent.text = vo.content;
        btnEnter.gameObject.SetActive(vo.isAnswer);
        btnCancel.gameObject.SetActive(!vo.isHidCancel);
        txtContent.alignment = vo.align;
        if (SceneManager.GetActiveScene().name.Equals(DataConfig.coverName))
        {
            txtEnter.font = LanguageCoverData.GetFontLanguage(0);
            // On the cover scene, the cover fonts go to txtEnter, txtTitleLeft and txtCancel,
            // while txtTitle keeps its font.
            txtTitleLeft.font = LanguageCoverData.GetFontLanguage(0);
            txtCancel.font = LanguageCoverData.GetFontLanguage(1);
        }
        label = string.Empty;
        if (tipVo.enterBtnName != string.Empty)
        {
            txtEnter.text = tipVo.enterBtnName;
        }
        else
        {
            label = Language.Get(1, null, '#');
            // A missing enter label falls back to localized entry 1, then to cover text 94 if that
            // entry is empty.
            txtEnter.text = ((!label.Equals(string.Empty)) ? Language.Get(1, null, '#') : LanguageCoverData.GetCover(94, null, '#'));
        }
        if (tipVo.cancelBtnName != string.Empty)
        {
            txtCancel.text = tipVo.cancelBtnName;
        }
        TipDialogVoType type = tipVo.type;
        // RICH shows the rich enter button in place of the plain one, overriding isAnswer.
        btnRichEnter.gameObject.SetActive(false);
        if (type == TipDialogVoType.RICH)
        {
            btnEnter.gameObject.SetActive(false);
            btnRichEnter.initData(tipVo.enterContent, tipVo.icon, tipVo.num);
            btnRichEnter.gameObject.SetActive(true);
        }
    }
  public void OpenUI (TipDialogVo _vo) {
    Reset(_vo);
  }

  public void OnClickBack () {
    // Back closes the dialog only when the vo allows it, and then behaves exactly like the cancel
    // button, running onCancel.
    if (tipVo.isClickBackClose) {
      OnCancelTop();
    }
  }

  public void OnCancelTop () {
    if (TipDialogTop.instance == null) {
        UIViewSwitcher.LoadToState(null, "TipDialogTop", ViewState.Hide, null, false, false, false, null, false);
    } else {
        Object.Destroy(base.gameObject);
    }
    if (tipVo.onCancel != null) {
      tipVo.onCancel();
    }
  }

  public void OnEnterTop () {
    if (TipDialogTop.instance == null) {
        UIViewSwitcher.LoadToState(null, "TipDialogTop", ViewState.Hide, null, false, false, false, null, false);
    } else {
        Object.Destroy(base.gameObject);
    }
    if (tipVo.onEnter != null) {
      tipVo.onEnter();
    }
  }

  private void OnDestroy () {
    tipVo = null;
    TipDialogTop.instance = null;
  }
}
