/*
 * Fills a numbered banner: ViewType picks one label text for value 1 and another for any other
 * value, and View writes the number.
 */
using UnityEngine;
public class FightWaveTip_next : MonoBehaviour
{
    [SerializeField]
    private TextMesh txt;
    [SerializeField]
    private TextMesh txtInfo;
    public void ViewType(int t)
    {
        switch (t)
        {
            case 1:
                txtInfo.text = Language.Get(44046);
                break;
            default:
                txtInfo.text = Language.Get(44047);
                break;
        }
    }
    public void View(int num)
    {
        txt.text = num.ToString();
    }
}
