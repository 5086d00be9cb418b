using UnityEngine;

/// <summary>
/// The tip of a newly opened function, while it is shown.
/// </summary>
public class TipOpenFunc : MonoBehaviour
{
    public static TipOpenFunc instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
