/*
 * Applies team bond bonuses to fighters in PvP only. Both sides' User_pets go to
 * DataPort.pet.GetLadderPosAddProperty, which returns multipliers keyed by side and pid. Each
 * role's property is rebuilt from propertyAftFight, times its multiplier when one exists. Current
 * hp rises when max hp grew and is finally capped at the new maximum.
 */
using System;
using System.Collections.Generic;

public class FettersData
{
    /// <summary>
    /// pvp 时需要应用羁绊
    /// </summary>
    public static bool needFetters
    {
        get
        {
            return GameInfo.fightSType.isPvp;
        }
    }

    public static void ChangeData(List<FightRoleVo> left, List<FightRoleVo> right)
    {
        if (!needFetters)
        {
            return;
        }

        List<User_pet> listL = new List<User_pet>();

        foreach (var role in left)
        {
            listL.Add(role.userPet);
        }

        List<User_pet> listR = new List<User_pet>();

        foreach (var role in right)
        {
            listR.Add(role.userPet);
        }

        var fetterPro = DataPort.pet.GetLadderPosAddProperty(listL, listR);

        Action<string, FightRoleVo> apply = (k, v) =>
        {
            float lastHp = v.property.hp;

            if (fetterPro.ContainsKey(k))
            {
                // Roles with a key get the multiplied stats; roles without one go back to plain
                // propertyAftFight.
                v.property = v.propertyAftFight.Copy() * fetterPro[k];
                if (v.property.hp > lastHp)
                {
                    // The hp gain is the multiplier's hp times the new max; 0.1 with a new max of
                    // 1100 adds 110.
                    v.hp += fetterPro[k].hp * v.property.hp;
                }
            }
            else
            {
                v.property = v.propertyAftFight.Copy();
            }

            if (v.hp > v.property.hp)
            {
                v.hp = v.property.hp;
            }
        };

        foreach (var role in left)
        {
            // "L" and "R" prefixes keep the same pid on both sides as separate keys.
            string key = "L" + role.userPet.pid;
            apply.Invoke(key, role);
        }

        foreach (var role in right)
        {
            string key = "R" + role.userPet.pid;
            apply.Invoke(key, role);
        }
    }
}
