/*
 * Builds the rules text for the lucky draw from a Base_plan. It reads values out of the
 * '#'-separated property string and substitutes them into the content of the explain row with eid
 * 11.
 */
using UnityEngine;
/// <summary>
/// 幸运抽奖规则界面的跳出界面
/// </summary>
public class TipLuckyGameExplainController : UIViewController<Base_plan>
{
    [SerializeField]
    private UnityEngine.UI.Text txt_info;
    void Start()
    {

    }

    void Update()
    {

    }

    public override void UpdateUI()
    {
        base.UpdateUI();
        updateUITextInfo();
    }


    /// <summary>
    /// 用于更新explain的文本信息
    /// </summary>
    private void updateUITextInfo()
    {
        string timeStart = Func.GetTime(Data.time_s.ToString()).ToString("yyyy年MM月dd日");
        string timeEnd = Func.GetTime(Data.time_e.ToString()).ToString("yyyy年MM月dd日");


        // property needs at least five '#' parts. The fifth part is a comma list whose first entry
        // has the form "key:value", and the value is taken as the crystal cost. For example,
        // "x:300,y:5" gives "300".
        string[] prop = Data.property.ToArray('#');

        string top = prop[3];
        string crystalCost = prop[4].ToArray(',')[0].ToArray(':')[1];
        // The #least marker is always replaced with the fixed text 2000.
        string least = "2000";

        Base_explain base_explain = Singleton.Instance.DBH.SelectFirstDB<Base_explain>("base_explain", "eid=11", string.Empty);
        string str = base_explain.content;

        str = str.Replace("#num", top);
        str = str.Replace("#cost", crystalCost);
        str = str.Replace("#least", least);


        this.txt_info.text = str;


    }
}
