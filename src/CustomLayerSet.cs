using UnityEngine;

/// <summary>
/// Marks an effect's renderer that keeps its own layer when the effect's layer is set.
/// </summary>
public class CustomLayerSet : MonoBehaviour
{
}
