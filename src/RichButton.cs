using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button showing its text with a cost: an icon and a number.
/// </summary>
public class RichButton : MonoBehaviour
{
    [SerializeField]
    private Text txtContent;
    [SerializeField]
    private Image imgIcon;
    [SerializeField]
    private Text txtNum;

    public void initData(string content, string icon, string num)
    {
        txtContent.text = content;
        imgIcon.sprite = LoadManager.GetBundleAsset<Sprite>("icon", icon);
        txtNum.text = num;
    }
}
