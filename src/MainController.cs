using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens and closes the game's views, keeping the order they were opened in.
/// </summary>
public class MainController : MonoBehaviour
{
    public static MainController instance;

    /// <summary>
    /// The copy selection's activity side was the way in: a fight returns through CopySelect.
    /// </summary>
    public static bool IsCopyClickAct;

    static readonly List<string> opened = new List<string>();

    /// <summary>
    /// The name of the scene the player is in (a town "scene_N", or "farm").
    /// </summary>
    public static string curScene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    /// <summary>
    /// The container of the views shown above all others.
    /// </summary>
    public static Transform ContainerTop
    {
        get { return UIController.instance.canvasFront.transform; }
    }

    /// <summary>
    /// To the player's farm scene.
    /// </summary>
    public static void enterFarm()
    {
        SceneManager.LoadScene("farm");
    }

    void Awake()
    {
        instance = this;
    }

    public static void OpenUI(string name, Transform parent = null, object data = null, bool isCloseOther = false, bool isTop = false, Action<GameObject> onLoaded = null)
    {
        opened.Remove(name);
        opened.Add(name);
        UIViewSwitcher.LoadToState(parent, name, ViewState.Show, data, true, false, isTop, onLoaded);
    }

    public static void directOpen(string name, Transform parent, object data)
    {
        OpenUI(name, parent, data);
    }

    /// <summary>
    /// Back to the town: the player's town scene ("scene_" + town, as ControllerScene names them) is
    /// loaded with the town's UI, then the view opened with its data, if a name is given. type says
    /// how the player comes back (FIGHT: from a copy's fight); the town does not read it.
    /// </summary>
    public static void loadMainSceneF(string name, object data, InCityType type)
    {
        UISceneLoader.Create(new UISceneLoadConfig("scene_" + DataPort.user.data.town), new UISceneLoadConfig("Main"), LoadProgressUI.isShowLoad, string.Empty);
        if (!string.IsNullOrEmpty(name))
        {
            Singleton.Instance.StartCoroutine(OpenAfterLoad(name, data));
        }
    }

    /// <summary>
    /// To the town of the world map's current scene (ControllerMap.curSence) with the town's UI, then
    /// the view opened with its data, if a name is given.
    /// </summary>
    public static void loadMainScene(string name, object data)
    {
        UISceneLoader.Create(new UISceneLoadConfig("scene_" + ControllerMap.curSence), new UISceneLoadConfig("Main"), LoadProgressUI.isShowLoad, string.Empty);
        if (!string.IsNullOrEmpty(name))
        {
            Singleton.Instance.StartCoroutine(OpenAfterLoad(name, data));
        }
    }

    static IEnumerator OpenAfterLoad(string name, object data)
    {
        yield return null;
        OpenUI(name, null, data);
    }

    /// <summary>
    /// Closes the view: it is hidden and destroyed, and the next open loads it anew.
    /// </summary>
    public static void CloseUI(string name, bool isForce = false)
    {
        opened.Remove(name);
        UIView view = UIViewManager.FindPanel(name);
        UIViewSwitcher.LoadToState(null, name, ViewState.Hide);
        if (view != null)
        {
            Destroy(view.gameObject);
        }
    }

    /// <summary>
    /// Closes every view opened after the named one, which stays open.
    /// </summary>
    public static void CloseUIToView(string name, bool isForce)
    {
        while (opened.Count > 0 && opened[opened.Count - 1] != name)
        {
            CloseUI(opened[opened.Count - 1], isForce);
        }
    }
}
