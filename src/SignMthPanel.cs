using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The month's sign-in: the days signed so far (user_sign).
/// </summary>
public class SignMthPanel : MonoBehaviour
{
    [SerializeField]
    private Text txtDays;

    public void OnBeforeEnter()
    {
        User_sign sign = DataPort.sign.GetDataAll()[0];
        txtDays.text = sign.daysSignNum.ToString();
    }
}
