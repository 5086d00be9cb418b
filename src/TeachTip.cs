/*
 * Sets up a tutorial tip for one of two types. FirstLost shows the loss effect, hides the
 * background, plays the teach sound and moves the content low. Auto hides the effect, shows the
 * background and moves the content to another spot. Any other type changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;

public class TeachTip : MonoBehaviour
{
    [SerializeField]
    private AudioClip audioTeach;
    [SerializeField]
    private GameObject lostEff;
    [SerializeField]
    private RectTransform content;
    [SerializeField]
    private Text txt;
    [SerializeField]
    private GameObject bg;
    public void SetData(TeachTipType type)
    {
        switch (type)
        {
            case TeachTipType.FirstLost:
                lostEff.SetActive(true);
                bg.SetActive(false);
                BaseISingleton<SoundManager>.I.PlayKeySound2D(audioTeach);
                content.anchoredPosition = new Vector2(0, -65.5f);
                txt.text = Language.Get(44048);
                break;
            case TeachTipType.Auto:
                lostEff.SetActive(false);
                bg.SetActive(true);
                content.anchoredPosition = new Vector2(45, 352);
                txt.text = Language.Get(44049);
                break;
        }
    }
}
