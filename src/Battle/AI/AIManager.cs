using UnityEngine;

namespace Battle.AI
{
    /// <summary>
    /// A role's AI: it acts only while open.
    /// </summary>
    public class AIManager : MonoBehaviour
    {
        public bool isOpen;
    }
}
