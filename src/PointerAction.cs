/*
 * Turns pointer events on a UI element into press, long-press, drag-out and release callbacks.
 * OnPointerDown schedules DelayTimeAction after `time` seconds with Invoke. If it fires first, it
 * sets isLongTouch and raises the long-touch callback. Leaving the element while pressed cancels
 * that timer and marks isOutSide. OnPointerUp then raises one release callback and resets all
 * flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class PointerAction : MonoBehaviour, IPointerUpHandler, IPointerEnterHandler, IPointerDownHandler, IPointerExitHandler, IPointerClickHandler
{

    public void OnPointerClick(PointerEventData eventData)
    {

    }

    /// <summary>
    /// Seconds the pointer must stay down before the long-touch callback fires.
    /// </summary>
    public float time = 1f;


    public bool isPointerDown = false;
    public bool isPointerUp = true;
    public bool isOutSide = false;
    public bool isLongTouch = false;

    public System.Action OnPointerClickAction;
    public System.Action OnPointerDownAction;
    public System.Action OnPointerUpOutSideAction;
  
    public System.Action OnPointerLongTouchUpInsideAction;
    public System.Action OnPointerLongTouchAction;
    public System.Action OnPointerExitAction;
    public System.Action OnPointerInsideUpAction;

    public bool isOutSideOnce = false;
    public bool isPointerEnter = false;



    void DelayTimeAction()
    {
        Debug.Log("LongTouchAction");
        isLongTouch = true;
        // Clears any pending invoke of this method once the long touch has fired.
        CancelDelayTimeAction();
        if(OnPointerLongTouchAction!=null)
            OnPointerLongTouchAction();
    }


    void CancelDelayTimeAction()
    {
        Debug.Log("CancelDelayTimeAction");
        if (IsInvoking("DelayTimeAction"))
            CancelInvoke("DelayTimeAction");
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPointerDown = true;
        isPointerUp = false;

        if(OnPointerDownAction!=null)
            OnPointerDownAction();

        // The IsInvoking check stops a repeated down event from queuing a second timer.
        if (!IsInvoking("DelayTimeAction")) 
            Invoke("DelayTimeAction", time);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.Log("OnPointerUp");

        // Outside is checked before long touch. For example, a release after 0.5 s fires the
        // inside-up action, and a release after 1.5 s fires the long-touch-up action. Dragging out
        // first fires the outside action, because exit has already cleared isLongTouch.
        if (isOutSide)
        {
            if(OnPointerUpOutSideAction!=null)
                OnPointerUpOutSideAction();
        }
        else if (isLongTouch)
        {
            if(OnPointerLongTouchUpInsideAction!=null)
                OnPointerLongTouchUpInsideAction();
        }
        else
        {
            if(OnPointerInsideUpAction!=null)
                OnPointerInsideUpAction();
        }

        CancelDelayTimeAction();
        isLongTouch = false;
        isOutSide = false;
        isOutSideOnce = false;
        isPointerDown = false;
        isPointerUp = true;

    }



    public void OnPointerExit(PointerEventData eventData)
    {
        // Exit counts only while pressed; hovering over the element without a press changes
        // nothing.
        if (isPointerDown)
        {
            if(OnPointerExitAction!=null)
                OnPointerExitAction();

            CancelDelayTimeAction();
            isLongTouch = false;
            isOutSide = true;
            isOutSideOnce = true;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

    }



    void Start()
    {

    }



    void Update()
    {

    }


    void OnDestroy()
    {
        OnPointerClickAction = null;
        OnPointerDownAction = null;
        OnPointerUpOutSideAction = null;
        OnPointerLongTouchAction = null;
        OnPointerExitAction = null;
    }
}
