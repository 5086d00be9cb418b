using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fight's UI (tagged FightUI): its skill buttons are those of the role the player controls,
/// its auto button lets that role fight on its own, as the player's setting is kept, its pause
/// button stops and restarts the fight, and its clock shows the fight's time.
/// </summary>
public class FightUI : MonoBehaviour
{
    [SerializeField] Text txtTime;

    public RoleBase role { get; private set; }

    /// <summary>
    /// The clock shows the fight's minutes and seconds, from its start to its end.
    /// </summary>
    void Update()
    {
        if (!GameInfo.isStartFight || GameInfo.isFightEnd)
        {
            return;
        }
        int time = FightPause.runTime;
        txtTime.text = string.Format("{0:D2}:{1:D2}", time / 60, time % 60);
    }

    public void OnClickPause()
    {
        FightPause.Pause(!FightPause.isPause);
    }

    public void SetSkillButtonData(RoleBase r)
    {
        role = r;
    }

    public void OnClickAuto()
    {
        GameInfo.isAuto = !GameInfo.isAuto;
        role.aiM.isOpen = GameInfo.isAuto;
    }
}
