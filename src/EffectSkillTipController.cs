using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays a skill's cut-in: the cut-in object is shown under the controller with the animator
/// controller given, for that many seconds of real time (the fight may be held meanwhile), then it
/// goes and the callback runs.
/// </summary>
public class EffectSkillTipController : MonoBehaviour
{
    public void ShowTip(RuntimeAnimatorController controller, GameObject tip, float time, Action onEnd)
    {
        tip.transform.SetParent(transform, false);
        tip.GetComponent<Animator>().runtimeAnimatorController = controller;
        StartCoroutine(End(tip, time, onEnd));
    }

    IEnumerator End(GameObject tip, float time, Action onEnd)
    {
        yield return new WaitForSecondsRealtime(time);
        Destroy(tip);
        onEnd();
    }
}
