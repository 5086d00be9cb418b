using UnityEngine;

namespace SJD2.Walk
{
    /// <summary>
    /// An NPC standing in a walking scene (named by its npc id), played by its animator.
    /// </summary>
    public class NPCCtrl : MonoBehaviour
    {
        public Animator animator;
    }
}
