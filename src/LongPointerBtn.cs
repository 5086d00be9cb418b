/*
 * A Selectable that calls optional press and release callbacks after the base pointer handling, so
 * callers can tell when a press starts and ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LongPointerBtn : Selectable
{
    public Action onPointerDown;
    public Action onPointerUp;

    protected override void Awake()
    {
        base.Awake();
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        // Nothing is called when no callback is set.
        if (onPointerDown != null)
        {
            onPointerDown();
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        if(onPointerUp != null)
        {
            onPointerUp();
        }
    }
}
