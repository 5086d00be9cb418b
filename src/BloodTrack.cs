using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A blood bar of the fight UI. A free bar is disabled and of zero scale; the bar of a role is
/// enabled.
/// </summary>
public class BloodTrack : MonoBehaviour
{
    [SerializeField] Image imgHp;
    RoleBase role;

    /// <summary>
    /// Shows the hp of a role over its head until it dies; then the bar is free again.
    /// </summary>
    public void Follow(RoleBase r)
    {
        role = r;
        SetlocalScale(1);
    }

    void LateUpdate()
    {
        if (role == null)
        {
            return;
        }
        if (role.IsDie)
        {
            role = null;
            transform.localScale = Vector3.zero;
            enabled = false;
            return;
        }
        transform.position = role.m_transform.position + new Vector3(0, 2f, 0);
        imgHp.fillAmount = role.Data.hp / role.Data.maxHp;
    }
    /// <summary>
    /// Puts the bar on the fight UI.
    /// </summary>
    public void SetParent()
    {
        transform.SetParent(GameObject.FindWithTag("FightUI").transform, false);
    }

    /// <summary>
    /// Shows (1) or hides (0) the bar of a role; a free bar stays hidden.
    /// </summary>
    public void SetlocalScale(int s)
    {
        if (enabled)
        {
            transform.localScale = new Vector3(s, s, s);
        }
    }
}
