using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bar filled from 0 to 1, shown by its slider.
/// </summary>
public class UISliderController : MonoBehaviour
{
    [SerializeField] private Slider slider;

    public float fillAmount
    {
        get { return slider.value; }
        set { slider.value = value; }
    }
}
