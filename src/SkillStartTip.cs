using System;
using UnityEngine;

/// <summary>
/// The tip played when a role starts a skill: it plays for time seconds, then calls onPsEnd with the
/// role.
/// </summary>
public class SkillStartTip : MonoBehaviour
{
    public float time = 1f;
    public Action<RoleBase> onPsEnd;
    RoleBase owner;

    /// <summary>
    /// Plays the tip anew for the role.
    /// </summary>
    public void Reset(RoleBase r)
    {
        owner = r;
        CancelInvoke("End");
        Invoke("End", time);
    }

    void End()
    {
        if (onPsEnd != null)
        {
            onPsEnd(owner);
        }
    }
}
