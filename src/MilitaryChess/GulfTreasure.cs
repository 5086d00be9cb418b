using UnityEngine;

namespace MilitaryChess.GulfTreasure
{
    /// <summary>
    /// The treasure bay scene's root; while it is open the goto tips may show again.
    /// </summary>
    public class GulfTreasure : MonoBehaviour
    {
        public static GulfTreasure instance;

        void Awake()
        {
            instance = this;
        }

        public bool IsCheckShowTipGoto()
        {
            return gameObject.activeInHierarchy;
        }

        void OnDestroy()
        {
            instance = null;
        }
    }
}
