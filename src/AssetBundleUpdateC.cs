using UnityEngine;

/// <summary>
/// The cover's bundle update: when it is done it tells the logo, which tells the cover.
/// </summary>
public class AssetBundleUpdateC : MonoBehaviour
{
    public static AssetBundleUpdateC instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Hands the end of the update on to the logo (the bundles are folders here: it is done).
    /// </summary>
    public void SetLogoScript()
    {
        if (LogoScript.OnDownloadCompleted != null)
        {
            LogoScript.OnDownloadCompleted();
        }
    }

    void OnDestroy()
    {
        instance = null;
    }
}
