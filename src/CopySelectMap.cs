using UnityEngine;

/// <summary>
/// The copy selection's map: its effects are hidden while the world map is over it.
/// </summary>
public class CopySelectMap : MonoBehaviour
{
    public static CopySelectMap single;

    [SerializeField]
    private GameObject[] effs = new GameObject[0];

    void Awake()
    {
        single = this;
    }

    public void onUISetEffShow(bool isShow)
    {
        foreach (GameObject eff in effs)
        {
            eff.SetActive(isShow);
        }
    }

    void OnDestroy()
    {
        single = null;
    }
}
