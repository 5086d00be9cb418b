using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero's card: his name and level; greyed (the grey cover shown) when he cannot be picked.
/// </summary>
public class HeroCard : MonoBehaviour
{
    [SerializeField]
    private Text txtName = null;
    [SerializeField]
    private Text txtLv = null;
    [SerializeField]
    private GameObject objGrey = null;

    public User_pet UserPet
    {
        set
        {
            txtName.text = value.BasePet.name;
            txtLv.text = "L" + value.lv;
        }
    }

    public void SetGrey(bool isGrey)
    {
        objGrey.SetActive(isGrey);
    }
}
