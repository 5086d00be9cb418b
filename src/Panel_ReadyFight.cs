using System.Collections;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel before a story stage's fight: the stage's name, and its fight button.
/// </summary>
public class Panel_ReadyFight : UIViewController<Vo_CellCopy>
{
    [SerializeField] Text txtName;

    /// <summary>
    /// A stage can be fought once it is reached (its section is held); isTip says why not.
    /// </summary>
    public static bool isCanFight(int id, bool isTip)
    {
        bool can = DataPort.copy.GetSection(id) != null;
        if (!can && isTip)
        {
            DataPort.tip.ViewSys(Language.Get(44043), false);
        }
        return can;
    }

    public override void UpdateUI()
    {
        txtName.text = data.copy.baseData.name;
    }

    /// <summary>
    /// Asks the server for the stage's fight (Copy.GoFight); the fight the panel was opened from
    /// closes, and the stage's loads with the power the reply gives.
    /// </summary>
    public void OnClickFight()
    {
        User_copy copy = data.copy;
        MainController.CloseUI("ReadyFight");
        DataPort.copy.GoFightApi(copy.baseData.id, delegate (JsonData p)
        {
            int myFight = ((IDictionary)p).Contains("FT") ? int.Parse(p["FT"].ToString()) : 0;
            GameInfo.ReFight(copy, myFight);
        });
    }
}
