using UnityEngine;

namespace Battle.AI
{
    public class AIManager : MonoBehaviour
    {
    }
}
