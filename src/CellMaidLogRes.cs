using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the raid log: who raided my maid.
/// </summary>
public class CellMaidLogRes : MonoBehaviour
{
    [SerializeField]
    private Text txt_name;

    public void setData(User_maidSnatchLog log)
    {
        txt_name.text = log.name;
    }
}
