using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// The root of a view opened by name; the view's name is its object's name. Each state (Show,
/// Hide) has events run before and after the view enters it.
/// </summary>
public class UIView : MonoBehaviour
{
    [Serializable]
    public class StateTransform
    {
        public UnityEvent callBeforeEnterState = new UnityEvent();
        public UnityEvent callAfterEnterState = new UnityEvent();
    }

    public StateTransform[] stateTransform = new StateTransform[] { new StateTransform(), new StateTransform() };

    /// <summary>
    /// Shows the view, as a state of its group: the buttons that lead to it call this.
    /// </summary>
    public void OnClickShow()
    {
        UIViewSwitcher.SetState(name);
    }

    /// <summary>
    /// Hides the view: its close button calls this.
    /// </summary>
    public void OnClickClose()
    {
        UIViewSwitcher.LoadToState(null, name, ViewState.Hide);
    }
}
