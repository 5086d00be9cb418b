using System;
using System.Collections;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// The handle of a bundle load: yielded by a coroutine until the load ends, then it calls back.
    /// </summary>
    public class AssetBundleUpdate : MonoBehaviour, IEnumerator
    {
        public string[] names;
        public Action<AssetBundleUpdate, string[]> onLoaded;
        bool done;

        void Update()
        {
            if (done)
            {
                return;
            }
            done = true;
            if (onLoaded != null)
            {
                onLoaded(this, names);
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
