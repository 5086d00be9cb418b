using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The heroes (user_pet), and the keywords of the loads in a reply that change their stats.
/// </summary>
public class Port_pet : IPort
{
    private List<User_pet> list = new List<User_pet>();
    private List<Base_grow> listBaseGrow;
    private List<Base_god> listBaseGod;
    private List<Base_skill_open> listBaseSkillOpen;

    public List<string> UpdateKeyWord = new List<string>();
    public Action<User_pet> onValueChanged;
    public Action onUpdateUserFightPower;

    /// <summary>
    /// Every base_grow row, read once.
    /// </summary>
    public List<Base_grow> ListBaseGrow
    {
        get
        {
            if (listBaseGrow == null)
            {
                listBaseGrow = Singleton.Instance.DBH.SelectDB<Base_grow>("base_grow", string.Empty, string.Empty);
            }
            return listBaseGrow;
        }
    }

    /// <summary>
    /// Every base_god row, read once.
    /// </summary>
    public List<Base_god> ListBaseGod
    {
        get
        {
            if (listBaseGod == null)
            {
                listBaseGod = Singleton.Instance.DBH.SelectDB<Base_god>("base_god", string.Empty, string.Empty);
            }
            return listBaseGod;
        }
    }

    /// <summary>
    /// Every base_skill_open row (the grow that opens a hero's skill of that sort), read once.
    /// </summary>
    public List<Base_skill_open> ListBaseSkillOpen
    {
        get
        {
            if (listBaseSkillOpen == null)
            {
                listBaseSkillOpen = Singleton.Instance.DBH.SelectDB<Base_skill_open>("base_skill_open", string.Empty, string.Empty);
            }
            return listBaseSkillOpen;
        }
    }

    public List<User_pet> GetAllUserPet()
    {
        return list;
    }

    /// <summary>
    /// The heroes' cards, strongest (fight) first.
    /// </summary>
    public List<HeroPetCardSort> GetPetSort()
    {
        List<HeroPetCardSort> sort = list.ConvertAll(d => new HeroPetCardSort { userPet = d });
        sort.Sort((a, b) => b.userPet.fight.CompareTo(a.userPet.fight));
        return sort;
    }

    public User_pet GetUserPetPID(int pid)
    {
        return list.Find(d => d.pid == pid);
    }

    /// <summary>
    /// The heroes of a formation: in the normal one (and the others) by position, the maids' by
    /// positionMaid.
    /// </summary>
    public List<User_pet> GetUserPetsInPosition(FormationType formation)
    {
        List<User_pet> pets = list.FindAll(d => (formation == FormationType.MAID ? d.positionMaid : d.position) > 0);
        pets.Sort((a, b) => formation == FormationType.MAID ? a.positionMaid.CompareTo(b.positionMaid) : a.position.CompareTo(b.position));
        return pets;
    }

    /// <summary>
    /// Before a fight: a formation with no hero goes to the formation (onFormat) and answers true,
    /// so that the fight is not started; otherwise false.
    /// </summary>
    public bool StartFightCheckFormation(FormationType formation, Action onFormat, Action onFight)
    {
        if (GetUserPetsInPosition(formation).Count > 0)
        {
            return false;
        }
        onFormat();
        return true;
    }

    /// <summary>
    /// The heroes that fight, in their order; isCopy takes copies of them.
    /// </summary>
    public List<User_pet> GetUserPetsForFight(List<User_pet> pets, bool isCopy)
    {
        List<User_pet> result = new List<User_pet>();
        foreach (User_pet pet in pets)
        {
            result.Add(isCopy ? pet.Copy() : pet);
        }
        return result;
    }

    /// <summary>
    /// Which of my heroes counters which enemies, by career: each career counters the next one
    /// (1 the 2, 2 the 3, 3 the 1). Keyed by my hero's pid, the enemies' pids.
    /// </summary>
    public Dictionary<string, List<string>> GetRestraint(List<User_pet> pets, List<User_pet> enemy)
    {
        Dictionary<string, List<string>> data = new Dictionary<string, List<string>>();
        foreach (User_pet pet in pets)
        {
            int career = pet.BasePet.career;
            List<string> beaten = new List<string>();
            foreach (User_pet e in enemy)
            {
                if (e.BasePet.career == career % 3 + 1)
                {
                    beaten.Add(e.pid.ToString());
                }
            }
            data[pet.pid.ToString()] = beaten;
        }
        return data;
    }

    /// <summary>
    /// The bonds of each side: a base_fetter row whose heroes (pids, "1001,2003") all fight on one
    /// side gives each of them its rates (property). Keyed "L" or "R" and the hero's pid.
    /// </summary>
    public Dictionary<string, Property> GetLadderPosAddProperty(List<User_pet> left, List<User_pet> right)
    {
        Dictionary<string, Property> data = new Dictionary<string, Property>();
        List<Base_fetter> fetters = Singleton.Instance.DBH.SelectDB<Base_fetter>("base_fetter", string.Empty, string.Empty);
        foreach (KeyValuePair<string, List<User_pet>> side in new Dictionary<string, List<User_pet>> { { "L", left }, { "R", right } })
        {
            foreach (Base_fetter fetter in fetters)
            {
                string[] pids = fetter.pids.ToArray(',', true, true);
                if (!System.Array.TrueForAll(pids, p => side.Value.Exists(d => d.pid.ToString() == p)))
                {
                    continue;
                }
                Property rates = new Property();
                rates.InitValueFromJson(fetter.property, string.Empty, false, false);
                foreach (string pid in pids)
                {
                    string key = side.Key + pid;
                    data[key] = data.ContainsKey(key) ? data[key] + rates : rates;
                }
            }
        }
        return data;
    }

    /// <summary>
    /// The fight power of all the heroes.
    /// </summary>
    public int GetAllHeroPetFight()
    {
        int fight = 0;
        foreach (User_pet up in list)
        {
            fight += up.fight;
        }
        return fight;
    }

    /// <summary>
    /// The power of each hero in the formation is counted anew from its values, and the listeners
    /// of the power told.
    /// </summary>
    public void UpdateFormationFight()
    {
        foreach (User_pet up in GetUserPetsInPosition(FormationType.NORMAL))
        {
            up.ResetEquipProperty();
            up.fight = up.FightPower;
        }
        if (onUpdateUserFightPower != null)
        {
            onUpdateUserFightPower();
        }
    }

    /// <summary>
    /// A hero not called up yet (lv 0) whose cards reach its callNum.
    /// </summary>
    public bool IsPetCanCallUp(User_pet up)
    {
        return up.lv == 0 && up.card >= up.BasePet.callNum;
    }

    public bool IsHasCanCallHero()
    {
        return list.Exists(IsPetCanCallUp);
    }

    /// <summary>
    /// The next grow row's lvLimit is reached and its material ("key:count" pairs: gold, "i_" items,
    /// and the hero's own cards for the rest) is all there, as the grow dot of HeroUpgrade reads it.
    /// </summary>
    public bool IsPetCanRiseUp(User_pet up)
    {
        Base_grow next = ListBaseGrow.Find(d => d.grow == up.grow + 1);
        if (next == null || up.lv < next.lvLimit)
        {
            return false;
        }
        foreach (string cost in next.material.ToArray(',', true, true))
        {
            string[] pair = cost.ToArray(':', true, true);
            int num = int.Parse(pair[1]);
            int have = up.card;
            if (pair[0] == "gold")
            {
                have = DataPort.user.data.gold;
            }
            else if (pair[0].StartsWith("i_"))
            {
                User_item item = DataPort.item.GetUserBag(int.Parse(pair[0].Substring(2)));
                have = item == null ? 0 : item.num;
            }
            if (have < num)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// An empty rune slot ("0") whose rune of the next rank (the base_runeUpgrade row of the next
    /// upgrade and the hero's type) is held in the number that slot takes, as RuneCell fits one.
    /// </summary>
    public bool IsCanEquipRune(User_pet up)
    {
        int type = up.BasePet.type;
        Base_runeUpgrade next = Singleton.Instance.DBH.SelectDB<Base_runeUpgrade>("base_runeUpgrade", string.Empty, string.Empty).Find(d => d.grow == up.upgrade + 1 && d.type == type);
        if (next == null)
        {
            return false;
        }
        for (int i = 0; i < up.rune.Length && i < next.runeIdList.Count; i++)
        {
            User_rune held = DataPort.rune.getUserRune(next.runeIdList[i]);
            if (up.rune[i] == "0" && held != null && held.num > 0 && held.num >= next.runeNumList[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The player's own hero has a rune in every slot.
    /// </summary>
    public bool CheckEquipRuned()
    {
        return Array.IndexOf(DataPort.user.Role.rune, "0") == -1;
    }

    /// <summary>
    /// A god's war soul that can rise. No row keeps a god's level or its costs, so none is seen to.
    /// </summary>
    public bool IsGodCanUpgrade(User_pet up)
    {
        return false;
    }

    /// <summary>
    /// A god of the hero that can rise a level: as IsGodCanUpgrade, no row keeps it.
    /// </summary>
    public bool IsPetGodCanUpgrade(User_pet up)
    {
        return false;
    }

    /// <summary>
    /// The hero can rise a level: below the role's level, at a level that has a next (base_pet_lv).
    /// </summary>
    public bool IsPetCanUpgrade(User_pet up)
    {
        return up.lv < DataPort.user.Role.lv && Singleton.Instance.DBH.GetBaseData<Base_pet_lv>(up.lv) != null;
    }

    /// <summary>
    /// A skill not learned yet (lv 0; sid: that skill, -1 any), with a skill scroll in the bag to learn it.
    /// </summary>
    public bool IsPetCanStudySkill(User_pet up, long sid = -1L)
    {
        User_item scroll = DataPort.item.GetUserBag(BaseIDSet.ITEM_SKILL_SCROLL);
        return scroll != null && scroll.num > 0 && up.Skills.Exists(d => d.lv == 0 && (sid == -1L || d.sid == sid));
    }

    /// <summary>
    /// A learned skill below the hero's level, with skill points (skillCount) to raise it.
    /// </summary>
    public bool IsPetCanUpgradeSkills(User_pet up)
    {
        return DataPort.user.data.skillCount > 0 && up.Skills.Exists(d => d.lv > 0 && d.lv < up.lv);
    }

    /// <summary>
    /// After a reply changed what the heroes' values come from (the keywords), their values are
    /// worked out anew, and the listeners of the power told.
    /// </summary>
    public void UpdateRolePet(List<string> keyWords)
    {
        if (keyWords.Count == 0)
        {
            return;
        }
        foreach (User_pet pet in list)
        {
            pet.ResetEquipProperty();
        }
        if (onUpdateUserFightPower != null)
        {
            onUpdateUserFightPower();
        }
    }

    /// <summary>
    /// Merges the rows, tells onValueChanged of each hero in the reply, then onUpdateUserFightPower.
    /// </summary>
    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.pid);
        for (int i = 0; i < json.Count; i++)
        {
            User_pet up = GetUserPetPID(int.Parse(json[i]["pid"].ToString()));
            if (onValueChanged != null)
            {
                onValueChanged(up);
            }
        }
        if (onUpdateUserFightPower != null)
        {
            onUpdateUserFightPower();
        }
    }

    public void AddKeyWord(string key)
    {
        if (!UpdateKeyWord.Contains(key))
        {
            UpdateKeyWord.Add(key);
        }
    }

    public void KeyWordClear()
    {
        UpdateKeyWord.Clear();
    }

    public void Destroy()
    {
        list.Clear();
        UpdateKeyWord.Clear();
        listBaseGrow = null;
        listBaseGod = null;
        listBaseSkillOpen = null;
    }
}
