using UnityEngine;
using UnityEngine.UI;

public class UIApAndHP : MonoBehaviour
{
    public Text text;
    float width;
    float hight;
    float Pro;
    // Use this for initialization
    void Start()
    {
       SetNumAndText();
    }
    /// <summary>
    /// A total of 0 gives an infinite or NaN slider value.
    /// </summary>
    public void SetNumAndText(float current = 100, float total = 100)
    {
        if (text)
        {
            text.text = current + "/" + total;
        }
        gameObject.GetComponent<Slider>().value = current / total;
    }
}
