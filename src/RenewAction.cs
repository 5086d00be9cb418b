using UnityEngine;

/// <summary>
/// The action-point refill clock of the town.
/// </summary>
public class RenewAction : MonoBehaviour
{
    public static RenewAction instance;

    void Awake()
    {
        instance = this;
    }
}
