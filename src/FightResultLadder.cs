using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The result panel of a ladder fight.
/// </summary>
public class FightResultLadder : MonoBehaviour
{
    /// <summary>
    /// The bundles loaded with the fight for the panel: the heads of both teams it shows.
    /// </summary>
    public static readonly List<string> resources = new List<string> { "icon/head" };
}
