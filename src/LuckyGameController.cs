using UnityEngine;

/// <summary>
/// The lucky draw: its prices and the free draws left.
/// </summary>
public class LuckyGameController : MonoBehaviour
{
    public static LuckyGameController Instance;

    public int costOne;
    public int costTen;
    public int freeCount;

    void Awake()
    {
        Instance = this;
    }
}
