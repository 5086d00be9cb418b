using UnityEngine;

/// <summary>
/// The hero reset view; its model is hidden while a tip covers it.
/// </summary>
public class ResetHero : MonoBehaviour
{
    public static ResetHero Instance;

    [SerializeField]
    private GameObject objModel;

    void Awake()
    {
        Instance = this;
    }

    public void showHideModel(bool isShow)
    {
        objModel.SetActive(isShow);
    }

    void OnDestroy()
    {
        Instance = null;
    }
}
