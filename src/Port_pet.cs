using System.Collections.Generic;
using LitJson;

/// <summary>
/// The heroes (user_pet), and the keywords of the loads in a reply that change their stats.
/// </summary>
public class Port_pet : IPort
{
    private List<User_pet> list = new List<User_pet>();

    public List<string> UpdateKeyWord = new List<string>();

    public List<User_pet> GetAllUserPet()
    {
        return list;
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

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.pid);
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
    }
}
