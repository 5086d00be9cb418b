using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The black screen over the fight while a skill plays: shown while any owner asks for it, at the
/// alpha last asked.
/// </summary>
public class BlackScene : MonoBehaviour
{
    [SerializeField] SpriteRenderer black;
    readonly List<Object> owners = new List<Object>();

    public void View(Object owner, bool value)
    {
        View2(owner, value, 1f);
    }

    public void View2(Object owner, bool value, float alpha)
    {
        owners.Remove(owner);
        if (value)
        {
            owners.Add(owner);
        }
        Color color = black.color;
        color.a = alpha;
        black.color = color;
        black.gameObject.SetActive(owners.Count > 0);
    }
}
