using UnityEngine;

/// <summary>
/// The effect shown over a drawn equipment card; hidden while a tip covers it.
/// </summary>
public class CardAnimEquipEff : MonoBehaviour
{
    public static CardAnimEquipEff instance;

    [SerializeField]
    private GameObject objEff;

    void Awake()
    {
        instance = this;
    }

    public void showHideEff(bool isShow)
    {
        objEff.SetActive(isShow);
    }

    void OnDestroy()
    {
        instance = null;
    }
}
