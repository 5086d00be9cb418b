using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The particle objects of the fight.
/// </summary>
public static class ParticleManagers
{
    public static readonly List<GameObject> ListObj = new List<GameObject>();
}
