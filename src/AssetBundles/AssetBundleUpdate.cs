using System;
using System.Collections;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// The handle of a bundle load: yielded by a coroutine until the load ends, then it calls back.
    /// Bundles are folders here, read when an asset is asked for, so a load ends in the next frame
    /// and downloads nothing.
    /// </summary>
    public class AssetBundleUpdate : MonoBehaviour, IEnumerator
    {
        /// <summary>
        /// The channel the game was published on (the platform's setting).
        /// </summary>
        public static int ChannelID
        {
            get { return VelvaRaSDK.ChannelID; }
        }

        public string[] names;
        public Action<AssetBundleUpdate, string[]> onLoaded;
        public Action<AssetBundleUpdate, string[]> onProgress;

        /// <summary>
        /// The load has ended: the handle, the bundles, and whether any came over the network.
        /// </summary>
        public event Action<AssetBundleUpdate, string[], bool> OnDownloadCompleted;

        bool done;

        /// <summary>
        /// The share of the bundles loaded, 0 to 1.
        /// </summary>
        public float cacheProgress { get; private set; }

        /// <summary>
        /// Whether the load downloaded bundles: never here.
        /// </summary>
        public bool networkDownload
        {
            get { return false; }
        }

        /// <summary>
        /// A handle on a new object, kept through scene loads if isDontDestroy; LoadAssets starts it.
        /// </summary>
        public static AssetBundleUpdate CreateUpdate(bool isDontDestroy)
        {
            AssetBundleUpdate update = new GameObject("AssetBundleUpdate").AddComponent<AssetBundleUpdate>();
            if (isDontDestroy)
            {
                DontDestroyOnLoad(update.gameObject);
            }
            return update;
        }

        public void LoadAssets(string[] bundles)
        {
            names = bundles;
        }

        void Update()
        {
            if (done || names == null)
            {
                return;
            }
            done = true;
            cacheProgress = 1f;
            if (onProgress != null)
            {
                onProgress(this, names);
            }
            if (onLoaded != null)
            {
                onLoaded(this, names);
            }
            if (OnDownloadCompleted != null)
            {
                OnDownloadCompleted(this, names, networkDownload);
            }
        }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return !done;
        }

        public void Reset()
        {
        }
    }
}
