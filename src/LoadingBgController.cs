using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cover's loading screen: shown from Begin to EndBegin, its bar the sum of its parts' progress.
/// </summary>
public class LoadingBgController : MonoBehaviour
{
    public static LoadingBgController Instance;

    [SerializeField]
    private Slider sldProgress;

    private readonly List<LoadingBgControllerInfo> parts = new List<LoadingBgControllerInfo>();

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void Begin()
    {
        parts.Clear();
        gameObject.SetActive(true);
    }

    public void StartProgress()
    {
        sldProgress.value = 0f;
    }

    /// <summary>
    /// A part of the progress, max of the whole.
    /// </summary>
    public LoadingBgControllerInfo AddHandle(Action onStart, Action onEnd, float max)
    {
        LoadingBgControllerInfo info = new LoadingBgControllerInfo();
        info.max = max;
        parts.Add(info);
        return info;
    }

    void Update()
    {
        float done = 0f;
        float all = 0f;
        foreach (LoadingBgControllerInfo part in parts)
        {
            done += Mathf.Min(part.customProgress, part.max);
            all += part.max;
        }
        sldProgress.value = all > 0f ? done / all : 0f;
    }

    public void EndBegin()
    {
        gameObject.SetActive(false);
    }
}
