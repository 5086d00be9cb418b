using UnityEngine;

/// <summary>
/// The fight's UI (tagged FightUI): its skill buttons are those of the role the player controls,
/// and its auto button lets that role fight on its own, as the player's setting is kept.
/// </summary>
public class FightUI : MonoBehaviour
{
    public RoleBase role { get; private set; }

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
