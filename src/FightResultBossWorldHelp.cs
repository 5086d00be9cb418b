using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The result panel of a fight helping against a world boss.
/// </summary>
public class FightResultBossWorldHelp : MonoBehaviour
{
    /// <summary>
    /// The bundles loaded with the fight for the panel: the awards it shows.
    /// </summary>
    public static readonly List<string> resources = new List<string> { "icon/money" };
}
