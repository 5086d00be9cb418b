using UnityEngine;

/// <summary>
/// Lays a frame over a rect while enabled.
/// </summary>
public class RectOverlay : MonoBehaviour
{
}
