using UnityEngine;

/// <summary>
/// The cover's bundle update, run once the player has entered a zone (Cover.isStart): it asks the
/// cover to check the update's end, and when the update is done it tells the logo, which tells the
/// cover.
/// </summary>
public class AssetBundleUpdateC : MonoBehaviour
{
    public static AssetBundleUpdateC instance;
    private bool isChecked;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (!isChecked && Cover.isStart)
        {
            isChecked = true;
            Cover.instance.EndAssetUpdateCheck();
        }
    }

    /// <summary>
    /// Hands the end of the update on to the logo (the bundles are folders here: it is done), once
    /// the database that came with it is open.
    /// </summary>
    public void SetLogoScript()
    {
        if (Singleton.Instance.DBH == null)
        {
            Singleton.Instance.InitDB();
        }
        Language.Init();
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
