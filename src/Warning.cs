using System;
using UnityEngine;

/// <summary>
/// The warning banner before a hard part of a wave: it shows for TIME seconds, then calls onEnd and
/// goes.
/// </summary>
public class Warning : BaseISingleton<Warning>
{
    const float TIME = 2f;

    public Action onEnd;

    public static void Init(Transform parent)
    {
        Instantiate(LoadManager.GetBundleAsset<GameObject>("fight/ui", "Warning"), parent);
    }

    void Start()
    {
        Invoke("End", TIME);
    }

    void End()
    {
        if (onEnd != null)
        {
            onEnd();
        }
        Destroy(gameObject);
    }
}
