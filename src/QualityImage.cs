using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The frame of a quality: the sprite of that quality.
/// </summary>
public class QualityImage : MonoBehaviour
{
    [SerializeField]
    private Image image = null;
    [SerializeField]
    private Sprite[] sprites = null;

    public int Quality
    {
        set { image.sprite = sprites[value]; }
    }
}
