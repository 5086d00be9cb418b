using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The result panel of a fight that has no panel of its own kind.
/// </summary>
public class FightResultCommon : MonoBehaviour
{
    /// <summary>
    /// The bundles loaded with the fight for the panel: the icons of the awards, the heroes and the artifacts it shows.
    /// </summary>
    public static readonly List<string> resources = new List<string> { "icon/money", "icon/head", "icon/artifact" };
}
