/*
 * Draws one rune slot of a pet: a quality frame, the rune icon when the slot is worn, and an add
 * marker when it is empty. UpdateUI looks up the slot's rune in the upgrade config for the next
 * rank (upgrade + 1) at index. userPet, index, quailtyIndex, addSprites and qualityIconSpr must be
 * set before it runs. colorIndex records the empty-slot state: -1 none, 0 enough runes owned, 1
 * obtainable from an open copy.
 */
using UnityEngine;
using UnityEngine.UI;
using Config;

public class RuneCell : MonoBehaviour
{
    [SerializeField]
    private Image runeIcon = null;
    [SerializeField]
    private Image addIcon = null;
    [SerializeField]
    private Image quailtyIcon = null;

    private User_rune userRune = null;

    [HideInInspector]
    public User_pet userPet;
    [HideInInspector]
    public int quailtyIndex;
    [HideInInspector]
    public Base_rune baseRune;
    [HideInInspector]
    public int index;
    [HideInInspector]
    public Sprite[] addSprites;
    [HideInInspector]
    public Sprite[] qualityIconSpr;

    private int addIndex;
    private int colorIndex;
    private int needNum;//所需要的item.num

    private Base_runeUpgrade baseRuneUpgrade;

    private bool isEnoughNum;

    public void UpdateUI()
    {
        // Starts at -1, so a worn slot, a missing pet or an empty slot with no source reports -1.
        colorIndex = -1;

        quailtyIcon.sprite = qualityIconSpr[quailtyIndex];
        addIcon.gameObject.SetActive(false);

        if (userPet != null)
        {
            baseRuneUpgrade = DataPort.rune.SelectFirstBaseRuneUpgrade(userPet.upgrade + 1, userPet.BasePet.type);

            baseRune = DataPort.rune.SelectFirstBase(baseRuneUpgrade.runeIdList[index]);

            userRune = baseRune == null ? null : DataPort.rune.getUserRune(baseRune.id);

            // "0" marks an empty slot.
            if (userPet.rune[index] == "0")
            {
                needNum = DataPort.rune.GetNeedRuneNum(index, userPet);
                isEnoughNum = false;
                // Alpha is forced to 1 and written back below, so the marker is fully opaque
                // whenever the slot is empty.
                Color c = addIcon.color;
                c.a = 1;
                // Enough when the owned count covers the need: need 3 with 3 owned qualifies, with
                // 2 it does not.
                if (userRune != null && userRune.num > 0  && needNum <= userRune.num)
                {
                    isEnoughNum = true;
                }
                if (isEnoughNum)
                {
                    addIcon.gameObject.SetActive(true);
                    addIndex = 0;
                    colorIndex = 0;

                }
                else if (baseRune != null && DataPort.getWay.GetDataOpenCopy("f_" + baseRune.id))
                {
                    addIcon.gameObject.SetActive(true);
                    addIndex = 1; 
                    colorIndex = 1;
                }
                addIcon.color = c;
            }

            // addIndex is not reset on each call, so when neither case matched, the last sprite
            // stays, but the marker remains hidden.
            addIcon.sprite = addSprites[addIndex];

            // Loaded from the "icon/rune" bundle by urlPic only when the slot is worn.
            runeIcon.sprite = userPet.rune[index] == "0" ? null : LoadManager.GetBundleAsset<Sprite>("icon/rune", baseRune.urlPic);
        }
        // The icon object is hidden whenever no sprite is set, including when userPet is null.
        runeIcon.gameObject.SetActive(runeIcon.sprite != null);
    }

    public int GetColorIndex()
    {
        return colorIndex;
    }

    private void OnDestroy()
    {
        baseRune = null;
        baseRuneUpgrade = null;
        runeIcon.sprite = null;
    }
}
