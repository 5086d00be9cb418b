using LitJson;
using Maid;
using UnityEngine;

/// <summary>
/// The maid page of the maid view: the maid shown (the one out on trips, else the first), her
/// unlock buttons while she is locked and her training buttons after, and the effects of a gift.
/// </summary>
public class PanelMaid : MonoBehaviour
{
    public static PanelMaid instance;

    [SerializeField]
    private MaidUnLockBtns unLockBtns;

    [SerializeField]
    private MaidTrainBtns trainBtns;

    [SerializeField]
    private GameObject love;

    [SerializeField]
    private Transform contEff;

    [SerializeField]
    private MaidTweenTxt prefabExp;

    [SerializeField]
    private MaidTweenCrit prefabCrit;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    public void OnBeforeEnter()
    {
        User_maid vo = DataPort.maid.GetCurrMaid();
        if (vo == null && DataPort.maid.GetDataAll().Count > 0)
        {
            vo = DataPort.maid.GetDataAll()[0];
        }
        bool locked = vo == null || vo.lv < 1;
        unLockBtns.gameObject.SetActive(locked && vo != null);
        trainBtns.gameObject.SetActive(!locked);
        if (locked && vo != null)
        {
            unLockBtns.setData(vo);
        }
        else if (!locked)
        {
            trainBtns.setData(vo);
        }
    }

    /// <summary>
    /// The exp a gift gave floats up (exp), with the crit's multiplier (crit, 2 to 5) after it;
    /// the page then shows the maid as the reply left her.
    /// </summary>
    public void showExpEff(JsonData obj)
    {
        if (obj.Contains("exp"))
        {
            MaidTweenTxt txt = Instantiate(prefabExp, contEff);
            txt.text = "+" + obj["exp"].ToString();
            txt.gameObject.SetActive(true);
            txt.TweenTo(0.2f, 1f, 100f, null);
        }
        if (obj.Contains("crit") && (int)obj["crit"] > 1)
        {
            MaidTweenCrit crit = Instantiate(prefabCrit, contEff);
            crit.gameObject.SetActive(true);
            crit.TweenTo((int)obj["crit"], 0.4f, 1f, null);
        }
        OnBeforeEnter();
    }

    public void playLove()
    {
        love.SetActive(false);
        love.SetActive(true);
    }
}
