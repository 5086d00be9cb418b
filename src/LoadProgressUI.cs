using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen of scene changes: shown from Begin to EndBegin, with one of the loading tips,
/// its progress made of the parts added to it.
/// </summary>
public class LoadProgressUI : MonoBehaviour
{
    /// <summary>
    /// Whether the next scene change shows the screen.
    /// </summary>
    public static bool isShowLoad = true;

    /// <summary>
    /// The tips the screen shows, one at a time.
    /// </summary>
    public static string[] loadTip;

    public string tip { get; private set; }
    readonly List<LoadingProgressInfo> handles = new List<LoadingProgressInfo>();

    public void Begin()
    {
        handles.Clear();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The progress starts: a tip is picked.
    /// </summary>
    public void StartProgress()
    {
        tip = loadTip != null && loadTip.Length > 0 ? loadTip[Random.Range(0, loadTip.Length)] : string.Empty;
    }

    public LoadingProgressInfo AddHandle(LoadingProgressInfo.ProgressType type)
    {
        LoadingProgressInfo info = new LoadingProgressInfo();
        handles.Add(info);
        return info;
    }

    public void EndBegin()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// After logging out: back to the cover scene.
    /// </summary>
    public void LoaderEndLoginOut()
    {
        SceneManager.LoadScene(DataConfig.coverName);
    }
}
