using UnityEngine;

/// <summary>
/// The fight's UI (tagged FightUI): its skill buttons are those of the role the player controls.
/// </summary>
public class FightUI : MonoBehaviour
{
    public RoleBase role { get; private set; }

    public void SetSkillButtonData(RoleBase r)
    {
        role = r;
    }
}
