using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The team's level-up tip: the level reached, shown when the player's level has risen since the
/// last look.
/// </summary>
public class Tip_TeamLvUp : MonoBehaviour
{
    public static bool isOpenIng;

    static int oldLv;

    [SerializeField]
    private Text txtLv;

    /// <summary>
    /// Opens the tip if the level rose since the last check; closeCB runs when it is closed, or at
    /// once without it.
    /// </summary>
    public static void CheckOldLvUp(Action closeCB)
    {
        int lv = DataPort.user.data.lv;
        bool isUp = oldLv != 0 && lv > oldLv;
        oldLv = lv;
        if (isUp)
        {
            MainController.OpenUI(typeof(Tip_TeamLvUp).Name, MainController.ContainerTop, closeCB);
        }
        else if (closeCB != null)
        {
            closeCB();
        }
    }

    public void OnBeforeEnter()
    {
        isOpenIng = true;
        txtLv.text = oldLv.ToString();
    }

    public void OnClickClose()
    {
        isOpenIng = false;
        Action closeCB = UIViewPipeline.Get(typeof(Tip_TeamLvUp).Name) as Action;
        MainController.CloseUI(typeof(Tip_TeamLvUp).Name);
        if (closeCB != null)
        {
            closeCB();
        }
    }
}
