using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the fight still for a cut-in: who holds it (null: the fight itself), on whom, how far
/// (1: wholly), and the effects its owner makes meanwhile, which go on. Nothing moves here: it keeps
/// what its callers set.
/// </summary>
public class FixedMirrorManager : BaseISingleton<FixedMirrorManager>
{
    public bool isFixed { get; private set; }
    public Object owner { get; private set; }
    public Object target { get; private set; }
    public float value { get; private set; }
    readonly List<GameObject> ownerEffects = new List<GameObject>();

    public void FixedMirror(Object fixedOwner, Object fixedTarget, float fixedValue)
    {
        isFixed = true;
        owner = fixedOwner;
        target = fixedTarget;
        value = fixedValue;
    }

    public void ResetFixedMirror()
    {
        isFixed = false;
        owner = null;
        target = null;
        ownerEffects.Clear();
    }

    /// <summary>
    /// An effect made while the fight is held goes on with the owner if the owner holds it.
    /// </summary>
    public void CheckFixedOwnerEffect(GameObject effectOwner, GameObject effect)
    {
        if (isFixed && owner == effectOwner)
        {
            ownerEffects.Add(effect);
        }
    }
}
