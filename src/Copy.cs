using UnityEngine;

/// <summary>
/// The copies' panel, while it is open.
/// </summary>
public class Copy : MonoBehaviour
{
    public static Copy single;

    void Awake()
    {
        single = this;
    }

    public void OnClickClose()
    {
        MainController.CloseUI(name);
    }

    void OnDestroy()
    {
        single = null;
    }
}
