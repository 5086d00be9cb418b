/*
 * Switches the three red-dot markers on the pet upgrade panel: level-up, skill learning and grow
 * stage. UpdateUIRed reads the current pet from the HeroUpgrade pipeline entry and checks each
 * marker in turn. The static instance is set in OnAfterEnter and cleared on destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroUpgrade : MonoBehaviour
{
    public GameObject[] redMessage;

    public static HeroUpgrade instance;

    public void OnAfterEnter()
    {
        instance = this;
    }

    public void UpdateUIRed()
    {
        User_pet up = (User_pet)UIViewPipeline.Get(UIViewName.HeroUpgrade, false);
        UpdateRoleUpgradeRedByUserPet(up);
        UpdateSkillUIRedByUserPet(up);
        UpdateGrowUIRedByUserPet(up);
    }

    /// <summary>
    /// Lit only when the pet can level up and at least one exp-bottle stack has a count above zero;
    /// a null bottle list counts as no material.
    /// </summary>
    void UpdateRoleUpgradeRedByUserPet(User_pet up)
    {
        bool isRed = false;
        bool isUpgrade = DataPort.pet.IsPetCanUpgrade(up);
        bool hasMaterial = false;
        List<User_item> itemList = DataPort.item.GetAllExpBottle();
        if (itemList != null)
            foreach (User_item item in itemList)
            {
                if (item.num > 0)
                {
                    hasMaterial = true;
                    break;
                }
            }
        if (isUpgrade && hasMaterial)
        {
            isRed = true;
        }
        redMessage[0].SetActive(isRed);
    }

    public void UpdateSkillUIRedByUserPet(User_pet up)
    {
        bool flag = DataPort.pet.IsPetCanStudySkill(up, -1L);
        redMessage[1].SetActive(flag);
    }

    public void UpdateGrowUIRedByUserPet(User_pet up)
    {
        // Raising grow on a copy makes BGrow resolve to the next stage's row, which holds the
        // level limit and the material cost.
        User_pet copy = up.Copy();
        copy.grow++;
        Base_grow base_grow = copy.BGrow;
        // A null row means there is no next stage, and the marker goes off. When the row exists
        // but the pet is below lvLimit, the marker keeps its current state.
        if (base_grow != null)
        {
            if (up.lv >= base_grow.lvLimit)
            {
                #region 升阶材料红点判断
                int goldnum = 0;
                int jingpu = 0;
                int stoneNum = 0;
                int stoneid = 0;

                int stoneOwned = 0;
                string materialStr = base_grow.material;
                // The material string is "key:count" pairs separated by commas; a key of "i_2001"
                // with count 3 gives stoneid 2001 and stoneNum 3.
                string[] cost = materialStr.ToArray(',', true, true);
                Dictionary<string, int> dictNum = new Dictionary<string, int>();
                for (int i = 0; i < cost.Length; i++)
                {
                    string[] pair = cost[i].ToArray(':', true, true);
                    // Dictionary.Add throws on a repeated key, so each key may appear once in the
                    // material string.
                    dictNum.Add(pair[0], System.Convert.ToInt32(pair[1]));
                }

                foreach (string keys in dictNum.Keys)
                {
                    if (keys == Item_Type_ID.Gold.GetID())
                        goldnum += dictNum[keys];
                    else if (keys == Item_Type_ID.Pet_Coin.GetID())
                        jingpu += dictNum[keys];
                    else if (keys.Contains("i_"))
                    {
                        stoneNum += dictNum[keys];
                        // Counts add up across all "i_" keys, but only the last id seen is kept
                        // for the bag lookup.
                        stoneid = System.Convert.ToInt32(keys.Substring(2));
                    }

                }
                User_item stoneItem = DataPort.item.GetAllUserBag().Find(d => stoneid == d.iid);
                if (stoneItem != null)
                {
                    stoneOwned += stoneItem.num;
                }
                // Every cost must be covered: gold from the user, the pet-coin cost from the pet's
                // card count, and stones from the bag.
                if (DataPort.user.GetUser().gold >= goldnum && up.card >= jingpu && stoneOwned >= stoneNum)
                    redMessage[2].SetActive(true);
                else
                    redMessage[2].SetActive(false);
                #endregion
            }
        }
        else
        {
            redMessage[2].SetActive(false);
        }
    }

    public void OnClickClose()
    {
		WeakTip.NextStep ("XXOOa", false);
    }

    void OnDestroy()
    {
        instance = null;
    }
}
