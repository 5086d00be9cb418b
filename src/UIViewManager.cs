using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The views loaded so far, by name, shown or hidden.
/// </summary>
public static class UIViewManager
{
    static readonly Dictionary<string, UIView> views = new Dictionary<string, UIView>();

    /// <summary>
    /// The view of that name, moved under the parent if one is given; loaded the first time from
    /// its layout (Resources/views/NAME), under the main canvas by default. Null when there is no
    /// such view.
    /// </summary>
    public static UIView Load(string name, Transform parent)
    {
        UIView view;
        if (views.TryGetValue(name, out view) && view != null)
        {
            if (parent != null)
            {
                view.transform.SetParent(parent, false);
            }
            return view;
        }
        view = InScene(name);
        if (view != null)
        {
            views[name] = view;
            return view;
        }
        GameObject prefab = Resources.Load<GameObject>("views/" + name);
        if (prefab == null)
        {
            return null;
        }
        if (parent == null && UIController.instance != null)
        {
            parent = UIController.instance.canvasMain.transform;
        }
        GameObject go = Object.Instantiate(prefab, parent);
        go.name = name;
        view = go.GetComponent<UIView>();
        if (view == null)
        {
            view = go.AddComponent<UIView>();
        }
        views[name] = view;
        return view;
    }

    /// <summary>
    /// A view of the scene by that name, hidden ones too.
    /// </summary>
    static UIView InScene(string name)
    {
        foreach (GameObject root in Engine.Roots())
        {
            foreach (UIView view in root.GetComponentsInChildren<UIView>(true))
            {
                if (view.name == name)
                {
                    return view;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The shown views whose names start with the prefix.
    /// </summary>
    public static List<string> ShownWith(string prefix)
    {
        List<string> names = new List<string>();
        foreach (KeyValuePair<string, UIView> pair in views)
        {
            if (pair.Key.StartsWith(prefix) && pair.Value != null && pair.Value.gameObject.activeSelf)
            {
                names.Add(pair.Key);
            }
        }
        return names;
    }

    /// <summary>
    /// The view of that name while it is shown, else null.
    /// </summary>
    public static UIView FindPanel(string name)
    {
        UIView view;
        if (views.TryGetValue(name, out view) && view != null && view.gameObject.activeSelf)
        {
            return view;
        }
        return null;
    }

    public static void Stop(string name)
    {
        UIViewSwitcher.LoadToState(null, name, ViewState.Hide);
    }
}
