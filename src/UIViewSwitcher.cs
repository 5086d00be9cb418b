using System;
using UnityEngine;

/// <summary>
/// Shows and hides views by name. Showing runs the view's before-enter events (where its layout
/// joins hooks such as OnBeforeEnter), hands the data to its controllers, then runs its after-enter
/// events (CallAfterEnterState and the like).
/// </summary>
public static class UIViewSwitcher
{
    public static void LoadToState(Transform parent, string name, ViewState state, object data = null, bool isCache = true, bool isAsync = false, bool isTop = false, Action<GameObject> onLoaded = null, bool isClear = false)
    {
        if (state == ViewState.Hide || state == ViewState.ToggleOut)
        {
            Hide(name);
            return;
        }
        UIView view = UIViewManager.Load(name, parent);
        if (view == null)
        {
            Debug.LogError("No view named " + name);
            return;
        }
        UIViewPipeline.Set(name, data);
        view.transform.SetSiblingIndex(int.MaxValue);
        if (onLoaded != null)
        {
            onLoaded(view.gameObject);
        }
        view.stateTransform[0].callBeforeEnterState.Invoke();
        view.gameObject.SetActive(true);
        foreach (IViewController controller in view.GetComponentsInChildren<IViewController>())
        {
            controller.Show(data);
        }
        view.stateTransform[0].callAfterEnterState.Invoke();
    }

    /// <summary>
    /// Sets a state of a group of views ("Account.Login" of "Account"): showing it hides the
    /// group's other views.
    /// </summary>
    public static void SetState(string name, ViewState state = ViewState.Show, object data = null, bool isCache = true, bool isAsync = false, bool isTop = false, Action<GameObject> onLoaded = null)
    {
        int dot = name.IndexOf('.');
        if (state == ViewState.Show && dot > 0)
        {
            foreach (string other in UIViewManager.ShownWith(name.Substring(0, dot + 1)))
            {
                if (other != name)
                {
                    Hide(other);
                }
            }
        }
        LoadToState(null, name, state, data, isCache, isAsync, isTop, onLoaded);
    }

    static void Hide(string name)
    {
        UIView view = UIViewManager.FindPanel(name);
        if (view == null)
        {
            return;
        }
        view.stateTransform[1].callBeforeEnterState.Invoke();
        foreach (IViewController controller in view.GetComponentsInChildren<IViewController>())
        {
            controller.Hide();
        }
        view.gameObject.SetActive(false);
        view.stateTransform[1].callAfterEnterState.Invoke();
        // The view's data goes with it: a view shown later does not find it as if it were open.
        UIViewPipeline.Get(name);
    }
}
