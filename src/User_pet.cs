using System.Collections.Generic;

/// <summary>
/// A hero or the role (user_pet), by its base id pid; rune and godGem are comma lists.
/// </summary>
public class User_pet
{
    public int pid { get; set; }
    public int lv { get; set; }
    public int position { get; set; }
    public int positionMaid { get; set; }
    public int grow { get; set; }
    public int upgrade { get; set; }
    public int card { get; set; }
    public string[] rune { get; set; }
    public string[] godGem { get; set; }
    /// <summary>
    /// The mount it rides (a base ride id, 0 for none).
    /// </summary>
    public int ride { get; set; }
    /// <summary>
    /// Its skills, "sid:lv:equip" each; equip is the skill's slot (1 to 3, 5 for the mount's), 0 for
    /// none.
    /// </summary>
    public string skill { get; set; }
    /// <summary>
    /// The share of its hp it starts a fight with.
    /// </summary>
    public float hpPStart { get; set; } = 1f;
    public bool forceFirstControlRole;
    private Property equipProperty;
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
        get { return DataPort.ride.GetUserRideId(ride); }
    }
    /// <summary>
    /// Whether it is the player's own role.
    /// </summary>
    public bool IsRole()
    {
        return DataPort.user.data != null && DataPort.user.data.roleId == pid;
    }
    /// <summary>
    /// Its own values, from its base row.
    /// </summary>
    public Property Property
    {
        get { return new Property(BasePet, 1f, 1f, 1f, 1f); }
    }
    /// <summary>
    /// The values of the equipment it wears (by its pid), summed once.
    /// </summary>
    public Property EquipProperty
    {
        get
        {
            if (equipProperty == null)
            {
                equipProperty = new Property();
                foreach (User_equip equip in DataPort.equip.GetUserEquipList(pid))
                {
                    equipProperty = equipProperty + equip.BaseProperty;
                }
            }
            return equipProperty;
        }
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
    public List<User_skill> Skills
    {
        get
        {
            List<User_skill> list = new List<User_skill>();
            string[] entries = (skill ?? string.Empty).ToArray(',', true, true);
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].ToArray(':');
                User_skill us = new User_skill(i, pid, int.Parse(parts[0]), int.Parse(parts[1]));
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
    public User_pet Copy()
    {
        return (User_pet)MemberwiseClone();
    }
}
