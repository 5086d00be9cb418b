using UnityEngine;

/// <summary>
/// The controller of its view while the view is open.
/// </summary>
public class DressUpController : MonoBehaviour
{
    public static DressUpController Instance;

    void Awake()
    {
        Instance = this;
    }

    public void OnClose()
    {
        MainController.CloseUI(GetComponentInParent<UIView>().name);
    }

    void OnDestroy()
    {
        Instance = null;
    }
}
