using UnityEngine;

/// <summary>
/// A blood bar of the fight UI. A free bar is disabled and of zero scale; the bar of a role is
/// enabled.
/// </summary>
public class BloodTrack : MonoBehaviour
{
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
