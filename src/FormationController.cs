using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The formation of a type (the maids' by positionMaid, the others by position): the heroes as
/// cards, each dragged onto a slot to take that place in it; the slots show who holds them.
/// </summary>
public class FormationController : UIViewController<FormationType>
{
    [SerializeField]
    private HeroCardPitch[] cards;
    [SerializeField]
    private FollowObjTarget[] slots;
    [SerializeField]
    private Text[] txtSlots;

    public override void UpdateUI()
    {
        List<User_pet> pets = DataPort.pet.GetAllUserPet();
        for (int i = 0; i < cards.Length; i++)
        {
            cards[i].gameObject.SetActive(i < pets.Count);
            if (i < pets.Count)
            {
                // The card greys a hero by its position: here, its place in this formation.
                User_pet copy = pets[i].Copy();
                copy.position = GetPosition(pets[i]);
                cards[i].Data = copy;
            }
        }
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].onSetRes = OnSetRes;
            User_pet up = pets.Find(d => GetPosition(d) == i + 1);
            txtSlots[i].text = up == null ? string.Empty : up.BasePet.name;
        }
    }

    /// <summary>
    /// A card dropped on a slot: its hero takes that place, and the one who held it leaves.
    /// </summary>
    private void OnSetRes(FollowObjTarget slot, FollowObjRes res)
    {
        int place = Array.IndexOf(slots, slot) + 1;
        foreach (User_pet up in DataPort.pet.GetAllUserPet())
        {
            if (GetPosition(up) == place)
            {
                SetPosition(up, 0);
            }
        }
        SetPosition(DataPort.pet.GetUserPetPID(res.fromDrag.GetComponent<HeroCardPitch>().Data.pid), place);
        UpdateUI();
    }

    private int GetPosition(User_pet up)
    {
        return data == FormationType.MAID ? up.positionMaid : up.position;
    }

    private void SetPosition(User_pet up, int place)
    {
        if (data == FormationType.MAID)
        {
            up.positionMaid = place;
        }
        else
        {
            up.position = place;
        }
    }
}
