using System.Collections.Generic;
using UnityEngine;

namespace Effect
{
    /// <summary>
    /// The fight's effect objects, kept under the manager's object: a fight starts and ends with none.
    /// </summary>
    public class EffectManager : BaseISingleton<EffectManager>
    {
        readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

        /// <summary>
        /// Loads an effect once from the fight's effect bundle, to be made by its id.
        /// </summary>
        public void RegisterAssetPool(Battle.Commom.ParticleVo vo)
        {
            if (!assets.ContainsKey(vo.id))
            {
                assets[vo.id] = LoadManager.GetBundleAsset<GameObject>("fight/effect", vo.id);
            }
        }

        public GameObject GetAsset(string id)
        {
            return assets[id];
        }

        public void StartFight()
        {
            Clear();
        }

        public void EndFight()
        {
            Clear();
        }

        void Clear()
        {
            foreach (Transform child in transform)
            {
                Destroy(child.gameObject);
            }
        }
    }
}
