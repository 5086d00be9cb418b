using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The roles' effect prefabs, got for a fight as each role comes in and let go when it ends.
/// An effect is made from its layout when it is used, so only whose are got is kept.
/// </summary>
public class RoleEffPreb : BaseISingleton<RoleEffPreb>
{
    readonly List<RoleBase> roles = new List<RoleBase>();

    public void StartFight()
    {
        roles.Clear();
    }

    public void EndFight()
    {
        roles.Clear();
    }

    public void GetRolePreb(RoleBase r)
    {
        if (!roles.Contains(r))
        {
            roles.Add(r);
        }
    }

    /// <summary>
    /// The effects all roles share, got once the bundles are downloaded: they are made when used, so
    /// there is nothing to get ahead.
    /// </summary>
    public void GetRolePreb()
    {
    }
}
