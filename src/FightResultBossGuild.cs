using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The result panel of a guild boss or world boss fight.
/// </summary>
public class FightResultBossGuild : MonoBehaviour
{
    /// <summary>
    /// The bundles loaded with the fight for the panel: the awards and the heads of the damage list it shows.
    /// </summary>
    public static readonly List<string> resources = new List<string> { "icon/money", "icon/head" };
}
