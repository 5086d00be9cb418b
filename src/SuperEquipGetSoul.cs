using UnityEngine;

/// <summary>
/// The panel telling where soul beads come from, opened from the soul panel's add button.
/// </summary>
public class SuperEquipGetSoul : MonoBehaviour
{
    public void SetData()
    {
        gameObject.SetActive(true);
    }
}
