using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action after a delay, in game time or, with ignoreTimeScale, in real time.
/// </summary>
public class DelayActionManager : BaseISingleton<DelayActionManager>
{
    public void DelayAction(Action action, float time, bool ignoreTimeScale)
    {
        StartCoroutine(Delay(action, time, ignoreTimeScale));
    }

    IEnumerator Delay(Action action, float time, bool ignoreTimeScale)
    {
        if (ignoreTimeScale)
        {
            yield return new WaitForSecondsRealtime(time);
        }
        else
        {
            yield return new WaitForSeconds(time);
        }
        action();
    }
}
