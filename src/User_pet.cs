using System.Collections.Generic;

/// <summary>
/// A hero or the role (user_pet), by its base id pid; rune and godGem are comma lists.
/// </summary>
public class User_pet
{
    public int id { get; set; }
    public int pid { get; set; }
    public int lv { get; set; }

    /// <summary>
    /// The exp gained in its level.
    /// </summary>
    public int exp { get; set; }
    public int position { get; set; }
    public int positionMaid { get; set; }
    public int grow { get; set; }
    public int upgrade { get; set; }
    public int card { get; set; }
    public string[] rune { get; set; }

    /// <summary>
    /// One comma list of gem slots a god (a JSON array): a gem id, "0" empty, "-1" shut.
    /// </summary>
    public string[] godGem { get; set; }

    /// <summary>
    /// Its skills, "sid:lv" each (lv 0: not learned yet), with ":equip" after where the skill has a
    /// slot (1 to 3 on the skill bar, 5 for the mount's).
    /// </summary>
    public string[] skill { get; set; } = new string[0];

    /// <summary>
    /// The base id of the ride it rides.
    /// </summary>
    public int rid { get; set; }
    public int fight { get; set; }

    /// <summary>
    /// The share of its hp it starts a fight with.
    /// </summary>
    public float hpPStart { get; set; } = 1f;
    public bool forceFirstControlRole;
    private Property equipProperty;

    /// <summary>
    /// Whether it is the player's own hero.
    /// </summary>
    public bool IsRole()
    {
        return DataPort.user.data != null && pid == DataPort.user.data.roleId;
    }

    public Base_pet BasePet
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_pet>(pid); }
    }

    public Base_grow BGrow
    {
        get { return Singleton.Instance.DBH.dbManager.dbManager.QueryFirst<Base_grow>("SELECT * FROM `base_grow` WHERE `grow`=?", grow); }
    }

    public User_ride UserRide
    {
        get { return DataPort.ride.GetUserRideId(rid); }
    }

    public List<User_skill> Skills
    {
        get
        {
            List<User_skill> list = new List<User_skill>();
            foreach (string entry in skill)
            {
                string[] parts = entry.ToArray(':', true, true);
                User_skill us = new User_skill(0, pid, int.Parse(parts[0]), int.Parse(parts[1]));
                us.equip = parts.Length > 2 ? int.Parse(parts[2]) : 0;
                list.Add(us);
            }
            return list;
        }
    }

    public List<User_skill> EquipedSkills
    {
        get { return Skills.FindAll(s => s.equip > 0); }
    }

    public List<User_skill> PassiveSkills
    {
        get { return Skills.FindAll(s => s.BaseSkill.type == (int)FightAtkType.Passive); }
    }

    /// <summary>
    /// The equipment it wears: the pieces at its position (none off the lineup).
    /// </summary>
    public List<User_equip> Equips
    {
        get { return position > 0 ? DataPort.equip.GetUserEquipList(position) : new List<User_equip>(); }
    }

    /// <summary>
    /// Its own values: its base row raised by its grow (phaseUp times growUp), with the runes of
    /// each rank it has reached (the base_runeUpgrade rows of its type up to its upgrade) and those
    /// fitted in the slots of its next rank.
    /// </summary>
    public Property Property
    {
        get
        {
            Base_pet basePet = BasePet;
            Base_grow bGrow = BGrow;
            Property property = new Property(basePet, true) * (bGrow.phaseUp * bGrow.growUp);
            List<Base_runeUpgrade> ranks = Singleton.Instance.DBH.dbManager.dbManager.Query<Base_runeUpgrade>("SELECT * FROM `base_runeUpgrade` WHERE `type`=? AND `grow`<=?", basePet.type, upgrade + 1);
            foreach (Base_runeUpgrade rank in ranks)
            {
                for (int i = 0; i < rank.runeIdList.Count; i++)
                {
                    if (rank.grow <= upgrade || rune[i] != "0")
                    {
                        property.InitValueFromJson(DataPort.rune.SelectFirstBase(rank.runeIdList[i]).property, string.Empty, true);
                    }
                }
            }
            return property;
        }
    }

    /// <summary>
    /// The values of the equipment it wears, summed once.
    /// </summary>
    public Property EquipProperty
    {
        get
        {
            if (equipProperty == null)
            {
                equipProperty = new Property();
                foreach (User_equip equip in Equips)
                {
                    equipProperty = equipProperty + equip.BaseProperty;
                }
            }
            return equipProperty;
        }
    }

    /// <summary>
    /// Forgets the summed equipment values, to sum them again when next read.
    /// </summary>
    public void ResetEquipProperty()
    {
        equipProperty = null;
    }

    public Property FightProperty
    {
        get { return Property + EquipProperty; }
    }

    /// <summary>
    /// Its power: the sum of its fighting values.
    /// </summary>
    public int FightPower
    {
        get
        {
            Property p = FightProperty;
            return (int)(p.hp + p.attack + p.pDef + p.mDef);
        }
    }

    public User_pet Copy()
    {
        return (User_pet)MemberwiseClone();
    }
}
