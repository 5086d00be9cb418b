/*
 * Shows a User_pet on a HeroCard and, when the pet's position is nonzero, greys the card, shows an
 * on-board flag and disables dragging if a FollowObjDrag is attached.
 */
using UnityEngine;

public class HeroCardPitch : UIDataController<User_pet>
{
    [SerializeField]
    private GameObject objFlagOnBoard;

    public HeroCard card;

    public override void UpdateUI()
    {
        base.UpdateUI();
        card.UserPet = data;
        FollowObjDrag drag = GetComponent<FollowObjDrag>();
        // Only position 0 counts as free; any other value, negative included, locks the card.
        if (data.position == 0)
        {
            card.SetGrey(false);
            objFlagOnBoard.SetActive(false);
            if (drag != null)
            {
                drag.dragEnable = true;
            }
        }
        else
        {
            card.SetGrey(true);
            objFlagOnBoard.SetActive(true);
            if (drag != null)
            {
                drag.dragEnable = false;
            }
        }
    }
}
