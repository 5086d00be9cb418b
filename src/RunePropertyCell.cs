using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One of the six rune slots of the hero detail: its RuneCell (slot index) with the rune's name and
/// quality frame.
/// </summary>
public class RunePropertyCell : MonoBehaviour
{
    [SerializeField]
    private RuneCell runeCell = null;
    [SerializeField]
    private int index = 0;
    [SerializeField]
    private Text txtName = null;
    [SerializeField]
    private Sprite[] qualitySprites = null;

    public Sprite[] addSprites;
    public HeroPetPropertyController heroPetPropertyController;
    public Action callBackRefresh;

    private User_pet userPet;

    public GameObject cellObj
    {
        get { return runeCell.gameObject; }
    }

    public User_pet UserPet
    {
        set { userPet = value; }
    }

    public Base_rune BaseRune
    {
        set
        {
            runeCell.index = index;
            runeCell.userPet = userPet;
            runeCell.addSprites = addSprites;
            runeCell.qualityIconSpr = qualitySprites;
            runeCell.quailtyIndex = value == null ? 0 : value.quality;
            runeCell.UpdateUI();
            txtName.text = value == null ? string.Empty : value.name;
        }
    }

    /// <summary>
    /// The slot is empty and enough of its rune is held to fit it.
    /// </summary>
    public bool isCanWearRune()
    {
        return runeCell.GetColorIndex() == 0;
    }
}
