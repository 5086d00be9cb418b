using UnityEngine;

namespace Effect
{
    /// <summary>
    /// The fight's effect objects, kept under the manager's object: a fight starts and ends with none.
    /// </summary>
    public class EffectManager : BaseISingleton<EffectManager>
    {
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
