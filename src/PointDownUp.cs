using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands the pointer's press and release on to whoever listens.
/// </summary>
public class PointDownUp : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Action onPointerDown;
    public Action onPointerUp;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown != null)
        {
            onPointerDown();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null)
        {
            onPointerUp();
        }
    }
}
