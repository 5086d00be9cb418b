using System;
using UnityEngine;

/// <summary>
/// The hero skill renewal panel: the open one, and what it calls when its action is done.
/// </summary>
public class HeroSkillReNew : MonoBehaviour
{
    public static HeroSkillReNew instance;

    public Action OnActionCall;
}
