using UnityEngine;

/// <summary>
/// A row of star images: Star shows that many; Grow shows the star of that grow step (base_grow).
/// </summary>
public class StarImage : MonoBehaviour
{
    [SerializeField]
    private GameObject[] stars = null;

    public int Star
    {
        set
        {
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].SetActive(i < value);
            }
        }
    }

    public int Grow
    {
        set
        {
            Base_grow bg = DataPort.pet.ListBaseGrow.Find(d => d.grow == value);
            Star = bg == null ? 0 : bg.star;
        }
    }
}
