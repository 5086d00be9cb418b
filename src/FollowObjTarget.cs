using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A place a dragged copy (FollowObjRes) can be dropped on: the shown targets are listed; a copy
/// within range of one takes the nearest, which holds it (in its place) instead of any it held.
/// </summary>
public class FollowObjTarget : MonoBehaviour
{
    public static List<FollowObjTarget> listTarget;

    [SerializeField]
    private float range = 50f;

    /// <summary>
    /// The distance of the copy last checked by isInRange.
    /// </summary>
    public float dist;

    private FollowObjRes currentRes;

    /// <summary>
    /// Told of each copy the target takes.
    /// </summary>
    public Action<FollowObjTarget, FollowObjRes> onSetRes;

    void OnEnable()
    {
        if (listTarget == null)
        {
            listTarget = new List<FollowObjTarget>();
        }
        listTarget.Add(this);
    }

    void OnDisable()
    {
        listTarget.Remove(this);
    }

    public bool isInRange(FollowObjRes res)
    {
        dist = Vector3.Distance(res.transform.position, transform.position);
        return dist <= range;
    }

    public void SetCurrentRes(FollowObjRes res)
    {
        if (currentRes != null)
        {
            Destroy(currentRes.gameObject);
        }
        currentRes = res;
        res.transform.SetParent(transform, false);
        res.transform.localPosition = Vector3.zero;
        if (onSetRes != null)
        {
            onSetRes(this, res);
        }
    }
}
