using UnityEngine;

namespace Battle.UI
{
    /// <summary>
    /// Declares no members; attaching it only marks a GameObject with this type.
    /// </summary>
    public class BuffUIController : MonoBehaviour
    {
    }
}
