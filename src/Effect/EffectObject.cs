using System;
using UnityEngine;

namespace Effect
{
    /// <summary>
    /// An effect made in the fight.
    /// </summary>
    public class EffectObject : MonoBehaviour
    {
        /// <summary>
        /// Calls the action on the object and on each object under it.
        /// </summary>
        public void WalkChildren(GameObject go, Action<GameObject> action)
        {
            action(go);
            foreach (Transform child in go.transform)
            {
                WalkChildren(child.gameObject, action);
            }
        }
    }
}
