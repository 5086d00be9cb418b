using System.Collections.Generic;
using Effect;
using UnityEngine;

/// <summary>
/// The fight's effects by role: the attack states of each role (by name) whose hits make effects.
/// </summary>
public static class EffManagers
{
    static readonly Dictionary<string, List<string>> atkStates = new Dictionary<string, List<string>>();

    public static void SetAtkState(string name, List<string> states)
    {
        atkStates[name] = states;
    }

    /// <summary>
    /// Makes a registered effect at a place, under the effect manager; its owner is where it came from.
    /// </summary>
    public static EffectObject Create2dEffect(string id, Transform owner, Vector3 position, Quaternion rotation)
    {
        GameObject effect = (GameObject)Object.Instantiate(EffectManager.I.GetAsset(id), position, rotation);
        effect.transform.SetParent(EffectManager.I.transform, true);
        EffectObject eff = effect.GetComponent<EffectObject>();
        if (eff == null)
        {
            eff = effect.AddComponent<EffectObject>();
        }
        return eff;
    }
}
