using System;
using UnityEngine;

/// <summary>
/// The hero skill renewal panel: the open one, and what it calls when its action is done. The panel
/// itself is not in the build, so instance stays null until it comes.
/// </summary>
public class HeroSkillReNew : MonoBehaviour
{
    public static HeroSkillReNew instance;

    public Action OnActionCall;
}
